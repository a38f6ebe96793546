// Small replacement of the touch-input package's touch pad, written from its caller in src/: only the
// axes' speeds. No touch input runs here.
using UnityEngine;

public class ETCTouchPad : MonoBehaviour
{
    public ETCAxis axisX = new ETCAxis();
    public ETCAxis axisY = new ETCAxis();
}

public class ETCAxis
{
    public float speed;
}
