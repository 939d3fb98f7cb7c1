// Stand-in of the Unity engine: UnityEngine.EventSystems, the uGUI event system (the game's files only import it).
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
