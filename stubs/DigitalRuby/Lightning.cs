// Stand-in for DigitalRuby Thunder and Lightning: a bolt drawn to its destination and a tracker following its end target (nothing is drawn).
using UnityEngine;

namespace DigitalRuby.ThunderAndLightning
{
    public class LightningBoltPrefabScript : MonoBehaviour
    {
        public GameObject Destination;
    }

    public class LightningBoltTransformTrackerScript : MonoBehaviour
    {
        public Transform EndTarget;
    }
}
