// Stand-in for the particle effect package's NcParticleSystem component: nothing is drawn here, it can only
// be enabled and disabled.
using UnityEngine;

public class NcParticleSystem : MonoBehaviour { }
