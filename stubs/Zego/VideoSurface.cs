// Stands for the ZEGO Unity video surfaces (RendererVideoSurface, RawImageVideoSurface): components that
// show a played stream on a GameObject. They hold which stream and engine they show; no pixels are drawn.
using UnityEngine;

namespace ZEGO
{
    public class RendererVideoSurface : MonoBehaviour
    {
        public string streamID;
        public ZegoExpressEngine source;

        public void SetPlayVideoInfo(string streamID)
        {
            this.streamID = streamID;
        }

        public void SetVideoSource(ZegoExpressEngine engine)
        {
            source = engine;
        }
    }

    public class RawImageVideoSurface : MonoBehaviour
    {
        public string streamID;
        public ZegoExpressEngine source;

        public void SetPlayVideoInfo(string streamID)
        {
            this.streamID = streamID;
        }

        public void SetVideoSource(ZegoExpressEngine engine)
        {
            source = engine;
        }
    }
}
