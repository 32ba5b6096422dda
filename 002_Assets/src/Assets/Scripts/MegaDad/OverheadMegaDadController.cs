/*
 * Reacts to water contact. When a 2D trigger tagged Water is entered and the object is not already
 * drowning, the state switches to Drowning and a coroutine spawns the splash prefab at this
 * object's position.
 */
using System.Collections;
using UnityEngine;

namespace MegaDad
{
    public class OverheadMegaDadController : MonoBehaviour
    {
        public GameObject m_SplashPrefab;

        private enum State
        {
            WaitingForInput,
            Moving,
            Drowning,
        }

        /// <summary>
        /// Starts in WaitingForInput and moves to Drowning on the first water contact.
        /// </summary>
        private State m_State = State.WaitingForInput;

        private void OnTriggerEnter2D(Collider2D other)
        {
            // Checking Drowning here stops repeated water contacts from spawning extra splashes.
            if (other.gameObject.tag == "Water" && m_State != State.Drowning)
            {
                m_State = State.Drowning;
                StartCoroutine(HandleDrowningRoutine());
            }
        }

        IEnumerator HandleDrowningRoutine()
        {
            
            var obj = Instantiate(m_SplashPrefab);
            obj.transform.position = transform.position;

            // Waits one frame, after which the coroutine ends.
            yield return null;
        }
    }
}
