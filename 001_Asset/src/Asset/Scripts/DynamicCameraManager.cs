using UnityEngine;

public class DynamicCameraManager : MonoBehaviour
{
    public Transform target1; // Player 1
    public Transform target2; // Player 2

    public float minDistance = 5f; // Minimum distance between targets before cutting them out of the screen
    public float maxDistance = 20f; // Maximum distance between targets before cutting them out of the screen
    public float zoomSpeed = 2f; // Speed of zooming in/out
    public float correctionRange = 5f; // Distance range over which the camera correction occurs
    public float deadZone = 1f; // Distance range where the camera is not affected by target movement

    private Camera mainCamera;

    // Start is called before the first frame update
    void Start()
    {
        mainCamera = gameObject.GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        // Until both targets are assigned the camera keeps its last size and position.
        if (target1 != null && target2 != null)
        {
            Vector3 targetPosition = (target1.position + target2.position) / 2f;
            float distance = Vector3.Distance(target1.position, target2.position);
            // Orthographic size is half the view height, so targets 12 apart ask for size 6.
            float desiredFOV = distance / 2f;

            if (distance > minDistance + deadZone)
            {
                float distanceDifference = Mathf.Max(0f, distance - minDistance - deadZone);

                if (distanceDifference > 0f)
                {
                    // correctionRange must exceed deadZone, or this divides by zero or goes
                    // negative.
                    float correctionFactor = Mathf.Clamp01(distanceDifference / (correctionRange - deadZone));
                    // With defaults and targets 8 apart: desired 4, difference 2, factor 0.5, so 4
                    // × 1.3 = 5.2.
                    desiredFOV *= 1f + correctionFactor * (maxDistance / 2f - desiredFOV) / (maxDistance / 2f);
                }
            }

            float newFOV = Mathf.Lerp(mainCamera.orthographicSize, desiredFOV, Time.deltaTime * zoomSpeed);
            // By default the size stays between 2.5 and 10.
            newFOV = Mathf.Clamp(newFOV, minDistance / 2f, maxDistance / 2f);

            mainCamera.orthographicSize = newFOV;
            // The camera keeps its own z depth and only follows the midpoint in x and y.
            transform.position = new Vector3(targetPosition.x, targetPosition.y, transform.position.z);
        }
    }
}
