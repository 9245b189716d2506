// Stand-in for Unity's networking (UnityEngine.Networking), not Unity's code: there is no network
// host; whoever plays the host calls OnStartLocalPlayer on the local player.
namespace UnityEngine.Networking {
    public class NetworkBehaviour : MonoBehaviour {
        public virtual void OnStartLocalPlayer() { }
    }
}
