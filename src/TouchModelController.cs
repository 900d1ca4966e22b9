/*
 * Turns touch and keyboard input into rotation and uniform scaling of the object this component
 * sits on. A one-finger drag inside the allowed screen area turns the object about its local Y
 * axis one degree per horizontal pixel. A two-finger pinch changes its scale, kept so x stays
 * within 0.5 to 2. The A, D, W and S keys rotate it 10 degrees per frame. IsTouchInside shrinks
 * the allowed area when the static animButton.open flag is set, and Update carries drag and pinch
 * state across frames in private fields.
 */
using UnityEngine;
#pragma warning disable 618
#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 414
[System.Serializable]
public class TouchModelController : MonoBehaviour
{
    public animButton AnimButton;
    /// <summary>
    /// Refreshed only on frames with exactly one touch, so it keeps its last value during a pinch.
    /// </summary>
    private bool FInsideList = false;
    private Vector2 TouchBegin = Vector2.zero;
    private Vector2 TouchMove = Vector2.zero;
    private Vector2 jarakMove = Vector2.zero;
    /// <summary>
    /// True until the first Moved frame of a drag seeds TouchBegin; re-armed when a finger lifts.
    /// </summary>
    private bool moveObj = true;
    /// <summary>
    /// x1/y1 and xx1/yy1 hold the left and right finger at pinch start; x2 through yy2 hold the
    /// same for the latest pinch frame.
    /// </summary>
    private float x1;
    private float x2;
    private float y1;
    private float y2;
    private float xx1;
    private float xx2;
    private float yy1;
    private float yy2;
    private float touchDistance1;
    private float touchDistance2;
    /// <summary>
    /// zoomDistance1 is the finger spread at the previous pinch frame and zoomDistance2 the current
    /// spread.
    /// </summary>
    private float zoomDistance1;
    private float zoomDistance2;
    private Vector2 posTouch11;
    private Vector2 posTouch21;
    private Vector2 posTouch12;
    private Vector2 posTouch22;
    /// <summary>
    /// Previous spread minus current spread times 0.05: positive when fingers close, negative when
    /// they spread.
    /// </summary>
    private float zoomSpeed;
    private float zoom;
    /// <summary>
    /// The area last tested by IsTouchInside, in GUI coordinates with y measured from the top.
    /// </summary>
    public Rect boxs;
    public void Start()
    {
    }
    public void Update()
    {
        // Computed before the phase checks so a Began frame already knows where the touch landed.
        if (Input.touchCount == 1)
        {
            var touch = Input.touches[0];
            FInsideList = IsTouchInside(touch.position);
        }
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (FInsideList) jarakMove = Vector2.zero;
            }
        }
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                if (FInsideList)
                {
                    // TouchBegin may still hold a point from an earlier drag, so the first Moved
                    // frame seeds it with the current position and yields a zero delta.
                    if (moveObj)
                    {
                        moveObj = false;
                        TouchBegin = Input.GetTouch(0).position;
                    }
                    TouchMove = Input.GetTouch(0).position;
                    jarakMove = -(TouchBegin - TouchMove);
                    TouchBegin = Input.GetTouch(0).position;
                    // Only horizontal movement counts: a finger moving right 15 px gives Rotate(0,
                    // -15, 0), 15 degrees about local Y.
                    transform.Rotate(0, -jarakMove.x, 0);
                }
            }
        }
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                moveObj = true;
            }
        }
        // Lifting either finger of a pinch re-arms seeding, so a finger left on screen starts a
        // fresh drag instead of jumping from a pre-pinch TouchBegin.
        if (Input.touchCount == 2)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(1).phase == TouchPhase.Ended)
            {
                moveObj = true;
            }
        }
        // This block and the next two cover both fingers landing together, or one landing while
        // the other moves or holds still. Each stores the pair left to right and seeds every
        // distance with the current spread, so the first pinch frame measures from here.
        if (Input.touchCount == 2)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (Input.GetTouch(1).phase == TouchPhase.Began)
                {
                    // Equal x values take this branch, so the else-if below runs only when touch 0
                    // is strictly to the right.
                    if (Input.GetTouch(0).position.x <= Input.GetTouch(1).position.x)
                    {
                        x1 = Input.GetTouch(0).position.x;
                        y1 = Input.GetTouch(0).position.y;
                        xx1 = Input.GetTouch(1).position.x;
                        yy1 = Input.GetTouch(1).position.y;
                    }
                    else if (Input.GetTouch(0).position.x >= Input.GetTouch(1).position.x)
                    {
                        x1 = Input.GetTouch(1).position.x;
                        y1 = Input.GetTouch(1).position.y;
                        xx1 = Input.GetTouch(0).position.x;
                        yy1 = Input.GetTouch(0).position.y;
                    }
                    posTouch11 = Input.GetTouch(0).position;
                    posTouch21 = Input.GetTouch(1).position;
                    touchDistance1 = Vector2.Distance(posTouch11, posTouch21);
                    touchDistance2 = Vector2.Distance(posTouch11, posTouch21);
                    zoomDistance1 = Vector2.Distance(posTouch11, posTouch21);
                    zoomDistance2 = Vector2.Distance(posTouch11, posTouch21);
                }
            }
        }
        if (Input.touchCount == 2)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                if (Input.GetTouch(1).phase == TouchPhase.Began)
                {
                    if (Input.GetTouch(0).position.x <= Input.GetTouch(1).position.x)
                    {
                        x1 = Input.GetTouch(0).position.x;
                        y1 = Input.GetTouch(0).position.y;
                        xx1 = Input.GetTouch(1).position.x;
                        yy1 = Input.GetTouch(1).position.y;
                    }
                    else if (Input.GetTouch(0).position.x >= Input.GetTouch(1).position.x)
                    {
                        x1 = Input.GetTouch(1).position.x;
                        y1 = Input.GetTouch(1).position.y;
                        xx1 = Input.GetTouch(0).position.x;
                        yy1 = Input.GetTouch(0).position.y;
                    }
                    posTouch11 = Input.GetTouch(0).position;
                    posTouch21 = Input.GetTouch(1).position;
                    touchDistance1 = Vector2.Distance(posTouch11, posTouch21);
                    touchDistance2 = Vector2.Distance(posTouch11, posTouch21);
                    zoomDistance1 = Vector2.Distance(posTouch11, posTouch21);
                    zoomDistance2 = Vector2.Distance(posTouch11, posTouch21);
                }
            }
        }
        if (Input.touchCount == 2)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                if (Input.GetTouch(1).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Stationary)
                {
                    if (Input.GetTouch(0).position.x <= Input.GetTouch(1).position.x)
                    {
                        x1 = Input.GetTouch(0).position.x;
                        y1 = Input.GetTouch(0).position.y;
                        xx1 = Input.GetTouch(1).position.x;
                        yy1 = Input.GetTouch(1).position.y;
                    }
                    else if (Input.GetTouch(0).position.x >= Input.GetTouch(1).position.x)
                    {
                        x1 = Input.GetTouch(1).position.x;
                        y1 = Input.GetTouch(1).position.y;
                        xx1 = Input.GetTouch(0).position.x;
                        yy1 = Input.GetTouch(0).position.y;
                    }
                    posTouch11 = Input.GetTouch(0).position;
                    posTouch21 = Input.GetTouch(1).position;
                    touchDistance1 = Vector2.Distance(posTouch11, posTouch21);
                    touchDistance2 = Vector2.Distance(posTouch11, posTouch21);
                    zoomDistance1 = Vector2.Distance(posTouch11, posTouch21);
                    zoomDistance2 = Vector2.Distance(posTouch11, posTouch21);
                }
            }
        }
        if (Input.touchCount == 2)
        {
            // Runs when either finger moved; the spread does not depend on which finger is left.
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                if (Input.GetTouch(0).position.x <= Input.GetTouch(1).position.x)
                {
                    x2 = Input.GetTouch(0).position.x;
                    y2 = Input.GetTouch(0).position.y;
                    xx2 = Input.GetTouch(1).position.x;
                    yy2 = Input.GetTouch(1).position.y;
                }
                else if (Input.GetTouch(0).position.x >= Input.GetTouch(1).position.x)
                {
                    x2 = Input.GetTouch(1).position.x;
                    y2 = Input.GetTouch(1).position.y;
                    xx2 = Input.GetTouch(0).position.x;
                    yy2 = Input.GetTouch(0).position.y;
                }
                posTouch12 = Input.GetTouch(0).position;
                posTouch22 = Input.GetTouch(1).position;
                zoomDistance2 = Vector2.Distance(posTouch12, posTouch22);
                // If the spread grows from 200 to 240 px, zoomSpeed = (200 − 240) × 0.05 = −2 and
                // each axis grows by 0.2.
                zoomSpeed = (zoomDistance1 - zoomDistance2) * 0.05f;
                // Storing the current spread makes the next frame measure only its own change.
                zoomDistance1 = Vector2.Distance(posTouch12, posTouch22);
                // Scale changes only while x lies within 0.5 to 2; one step can overshoot, and the
                // clamp below pulls it back the same frame.
                if (transform.localScale.x >= 0.5)
                {
                    if (transform.localScale.x <= 2)
                    {
                        transform.localScale = new Vector3(transform.localScale.x - zoomSpeed * 0.1f, transform.localScale.y - zoomSpeed * 0.1f, transform.localScale.z - zoomSpeed * 0.1f);
                    }
                }
            }
        }
        // Only x is tested but all three axes are set, so at either limit the scale becomes
        // uniform. Each axis is written through a copy because localScale returns a Vector3 struct
        // by value.
        if (transform.localScale.x < 0.5)
        {
            var scaleX = transform.localScale;
            scaleX.x = 0.5f;
            transform.localScale = scaleX;
            var scaleY = transform.localScale;
            scaleY.y = 0.5f;
            transform.localScale = scaleY;
            var scaleZ = transform.localScale;
            scaleZ.z = 0.5f;
            transform.localScale = scaleZ;
        }
        else
        {
            if (transform.localScale.x > 2)
            {
                var scaleX = transform.localScale;
                scaleX.x = 2;
                transform.localScale = scaleX;
                var scaleY = transform.localScale;
                scaleY.y = 2;
                transform.localScale = scaleY;
                var scaleZ = transform.localScale;
                scaleZ.z = 2;
                transform.localScale = scaleZ;
            }
        }
        // 10 degrees per frame, not scaled by Time.deltaTime, so turn speed follows frame rate; A
        // and D turn about Y, W and S about X.
        if (Input.GetKey("d"))
        {
            transform.Rotate(0, -10, 0);
        }
        if (Input.GetKey("a"))
        {
            transform.Rotate(0, 10, 0);
        }
        if (Input.GetKey("w"))
        {
            transform.Rotate(-10, 0, 0);
        }
        if (Input.GetKey("s"))
        {
            transform.Rotate(10, 0, 0);
        }
    }
    /// <summary>
    /// The area runs from the top-left corner, Screen.width − 0.342h wide. On 1920×1080 that is
    /// about 1550.6 wide, and about 912.6 tall when animButton.open is set, else the full height.
    /// </summary>
    public bool IsTouchInside(Vector2 TouchPos)
    {
        var screenPos = new Vector2(TouchPos.x, Screen.height - TouchPos.y);
        if (animButton.open)
        {
            boxs = new Rect(0, 0, Screen.width - Screen.height * 0.342f, Screen.height * 0.845f);
        }
        else
        {
            boxs = new Rect(0, 0, Screen.width - Screen.height * 0.342f, Screen.height);
        }
        return boxs.Contains(screenPos);
    }
}
