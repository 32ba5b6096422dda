using UnityEngine;
using UnityEngine.UI;

public class WinTimerManager : MonoBehaviour
{
    [SerializeField] private Slider slider;

    [SerializeField] private float currentTimerTime;
    [SerializeField] private float maxTimerTime;
    // Awake is called when the script instance is being loaded
    void Awake()
    {
        currentTimerTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (currentTimerTime >= maxTimerTime)
        {
            // Once maxTimerTime is reached this logs every frame and the timer keeps counting.
            Debug.Log("Game Over!");
            // someone won
        }
        // The slider shows the value from before this frame's increment.
        slider.value = currentTimerTime;
        currentTimerTime += 1 * Time.deltaTime;
    }
}
