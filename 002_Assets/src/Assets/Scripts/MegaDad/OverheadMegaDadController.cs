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

        IEnumerator HandleDrowningRoutine()
        {
            
            var obj = Instantiate(m_SplashPrefab);
            obj.transform.position = transform.position;

            yield return null;
        }
    }
}
