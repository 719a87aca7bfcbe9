// Stand-in for the engine's UnityEngine.UI.GridLayoutGroup: a plain component that lays nothing
// out, so whoever builds a grid places its cells as the layout would.
namespace UnityEngine.UI
{
    public class GridLayoutGroup : MonoBehaviour
    {
    }
}
