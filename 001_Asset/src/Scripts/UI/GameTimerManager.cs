/*
 * Shows elapsed time as mm:ss, e.g. 125.7 seconds reads 02:05. Minutes never wrap at an hour.
 */
using TMPro;
using UnityEngine;

public class GameTimerManager : MonoBehaviour
{
    private float elapsedTime;

    // Update is called once per frame
    void Update()
    {
        elapsedTime += Time.deltaTime;

        int minutes = Mathf.FloorToInt(elapsedTime / 60);
        int seconds = Mathf.FloorToInt(elapsedTime % 60);

        gameObject.GetComponent<TMP_Text>().text = minutes.ToString("00") + ":" + seconds.ToString("00");
    }
}
