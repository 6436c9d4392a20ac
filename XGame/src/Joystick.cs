/*
 * A pull-down lever built from a Ball and a Pole. Awake attaches the drag callbacks to Ball
 * through XEventTrigger, and Start records the resting and lowest positions. Dragging moves the
 * ball only along y and stretches the pole to match. Pulling to the bottom flips the pole, ends
 * the drag and fires StartRoll. After release, Update springs the ball back up to rest.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

public class Joystick : MonoBehaviour
{
    public RectTransform Pole;
    public RectTransform Ball;

    /// <summary>
    /// Invoked each time the ball reaches the bottom threshold; it is checked for null before the
    /// call.
    /// </summary>
    public System.Action StartRoll;

    /// <summary>
    /// World units per second the ball climbs while returning.
    /// </summary>
    public int backSpeed = 40;

    private Vector3 ballStartPos;
    private Vector3 ballEndPos;
    private bool isAutoBack = false;
    private bool isCanDrag = false;

    private void Awake()
    {
        XEventTrigger.GetListener(Ball.gameObject).onBeginDrag = OnBeginDrag;
        XEventTrigger.GetListener(Ball.gameObject).onDrag = OnDrag;
        XEventTrigger.GetListener(Ball.gameObject).onEndDrag = OnEndDrag;
    }

    private void Start()
    {
        ballStartPos = Ball.position;
        // The bottom threshold lies 5 world units above the pole's position; both points are
        // sampled only once.
        ballEndPos = new Vector3(Pole.position.x, Pole.position.y + 5, Pole.position.z);
    }

    private void Update()
    {
        if (isAutoBack)
        {
            Vector3 pos = Ball.position;
            // Uses unscaled time, so the return still moves while Time.timeScale is 0.
            float speed = backSpeed * Time.unscaledDeltaTime;
            pos.y += speed;
            if (pos.y > ballStartPos.y)
            {
                pos.y = ballStartPos.y;
                Pole.localScale = Vector3.one;
                isAutoBack = false;
            }

            Ball.position = pos;

            // Fraction of the travel range: with start y 100 and end y 20, a ball at y 60 gives
            // (60-20)/80 = 0.5.
            float scaleY = (Ball.position.y - ballEndPos.y) / (ballStartPos.y - ballEndPos.y);
            Pole.localScale = new Vector3(1, scaleY, 1);
        }
    }

    /// <summary>
    /// Ends the current drag through the same end-drag event as ForceEndDrag.
    /// </summary>
    public void OnExitDrag(PointerEventData eventData)
    {
        ForceEndDrag(eventData);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        isCanDrag = true;
        SetPosition(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        SetPosition(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // While isAutoBack is true, SetPosition ignores all input until Update brings the ball to
        // rest.
        isAutoBack = true;
        isCanDrag = false;
    }

    private void SetPosition(PointerEventData eventData)
    {
        // Rejects input unless a drag is active and the ball is not springing back.
        if (!isCanDrag)
            return;
        if (isAutoBack)
            return;

        Vector3 pos;
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(Ball, eventData.position, eventData.pressEventCamera, out pos))
        {
            // Above the rest point, the ball is held at rest.
            if (pos.y > ballStartPos.y)
            {
                Ball.position = ballStartPos;
            }
            else if (pos.y <= ballEndPos.y)
            {
                // Places the ball as far below the threshold as rest is above it; with start 100
                // and end 20 it goes to y -60, which the scale formula maps to -1.
                Ball.position = new Vector3(ballStartPos.x, ballStartPos.y - 2 * (ballStartPos.y - ballEndPos.y), ballStartPos.z);
                Pole.localScale = new Vector3(1, -1, 1);
                // Ends the drag before firing StartRoll. Through OnEndDrag this starts the
                // spring-back and blocks further drag input.
                ForceEndDrag(eventData);
                if (StartRoll != null)
                    StartRoll();
            }
            else
            {
                Ball.position = new Vector3(ballStartPos.x, pos.y, ballStartPos.z);
                // Same fraction as in Update, so the pole matches the ball's height while
                // dragging.
                float scaleY = (Ball.position.y - ballEndPos.y) / (ballStartPos.y - ballEndPos.y);
                Pole.localScale = new Vector3(1, scaleY, 1);
            }
        }
    }

    private void ForceEndDrag(PointerEventData eventData)
    {
        ExecuteEvents.Execute(Ball.gameObject, eventData, ExecuteEvents.endDragHandler);
    }
}
