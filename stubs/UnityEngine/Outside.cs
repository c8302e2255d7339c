// Stands in for outside code that src/ uses: the camera script DriftCamera (only `enabled` is used)
// and the post-processing package's GraphicsUtils.Destroy.
public class DriftCamera : UnityEngine.MonoBehaviour { }

namespace UnityEngine.PostProcessing
{
    public static class GraphicsUtils
    {
        public static void Destroy(Object obj) => Object.Destroy(obj);
    }
}
