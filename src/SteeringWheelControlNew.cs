/*
 * Draws an on-screen steering wheel and turns touch drags on it into the static wheelAngle,
 * clamped to plus or minus maximumAngle. A touch that begins inside the wheel rectangle is tracked
 * by its finger id. Each frame, the change in that touch's angle from the wheel center is added to
 * or subtracted from wheelAngle, depending on which side of the center the touch is on. Once
 * released, the wheel returns toward zero at wheelFreeSpeed degrees per second. OnGUI rotates the
 * texture by the current angle.
 */
using UnityEngine;

public class SteeringWheelControlNew : MonoBehaviour
{
    public Texture2D wheelTexture;

    public float maximumAngle = 500f;
    public float wheelSize = 220f;
    public Vector2 deltaPivot = Vector2.zero;
    public float wheelFreeSpeed = 200f;

    public static float wheelAngle;

    private bool wheelBeingHeld;
    private Rect wheelPosition;
    private Vector2 wheelCenter;
    private int touchId = -1;
    private float wheelTempAngle;

	public static float wheelSizeCon=0;

    void Start()
    {
        // Scales the wheel from the 800-pixel reference width, so on a 1600-pixel-wide screen 220
        // becomes 440.
        wheelSize = wheelSize*Screen.width/Menu.scrWidth;
        wheelSizeCon = wheelSize;

        wheelBeingHeld = false;
        // The Rect uses GUI coordinates with the origin at the top left and places the wheel 10
        // pixels from the bottom-left corner, while wheelCenter is flipped into touch coordinates
        // with the origin at the bottom left.
        wheelPosition = new Rect(10, Screen.height - wheelSize - 10, wheelSize, wheelSize);
        wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
        wheelAngle = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (wheelBeingHeld)
        {
            Vector2 currentTouch = Vector2.zero;

            foreach (Touch touch in Input.touches)
            {
                if (touch.fingerId == touchId)
                {
                    currentTouch = touch.position;
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                        wheelBeingHeld = false;
                }
            }

            float tempAngle = Vector2.Angle(Vector2.up, currentTouch - wheelCenter);

            // Touches within 20 pixels of the center do not rotate the wheel, because the angle
            // jumps sharply there, but wheelTempAngle is still updated below.
            if (Vector2.Distance(currentTouch, wheelCenter) > 20f)
            {
                // Vector2.Angle is unsigned (0 to 180), so the side of the center decides the
                // sign: a clockwise drag on the right side raises the angle from up and lowers
                // wheelAngle.
                if (currentTouch.x > wheelCenter.x)
                {
                    wheelAngle -= (tempAngle - wheelTempAngle);
                }
                else
                {
                    wheelAngle += (tempAngle - wheelTempAngle);
                }
            }

            if (wheelAngle > maximumAngle)
                wheelAngle = maximumAngle;
            else if (wheelAngle < -maximumAngle)
                wheelAngle = -maximumAngle;

            wheelTempAngle = tempAngle;
        }
        else
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    // Touch y runs upward, so it is flipped before testing against the GUI rect.
                    if (wheelPosition.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
                    {
                        wheelBeingHeld = true;
                        wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter);
                        touchId = touch.fingerId;
                    }
                }
            }

            if (!Mathf.Approximately(0f, wheelAngle))
            {
                float deltaAngle = wheelFreeSpeed * Time.deltaTime;
                // The angle snaps to zero when one frame's step would overshoot: at 200 degrees
                // per second and 0.02 s per frame the step is 4, so an angle of 3 becomes 0.
                if (Mathf.Abs(deltaAngle) > Mathf.Abs(wheelAngle))
                {
                    wheelAngle = 0f;
                    return;
                }
                if (wheelAngle > 0f)
                {
                    wheelAngle -= deltaAngle;
                }
                else
                {
                    wheelAngle += deltaAngle;
                }
            }
        }
    }

    void OnGUI()
    {
        GUI.depth = 2;
        Matrix4x4 svMat = GUI.matrix;
        // The rotation is applied to the GUI matrix, which is saved and then restored so that
        // later GUI drawing is not rotated.
        GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);
        GUI.DrawTexture(wheelPosition, wheelTexture);
        GUI.matrix = svMat;
    }
}
