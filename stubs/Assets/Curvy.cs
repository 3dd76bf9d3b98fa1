// Stand-in for the spline asset (Curvy): a spline and a controller that holds its position on
// one and whether it is playing. The movement along the curve is not simulated.
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public class CurvySpline : MonoBehaviour { }
}

namespace FluffyUnderware.Curvy.Controllers
{
    public class SplineController : MonoBehaviour
    {
        public float Position;
        public CurvySpline Spline;
        public bool IsPlaying { get; private set; }

        public void Play() { IsPlaying = true; }
    }
}
