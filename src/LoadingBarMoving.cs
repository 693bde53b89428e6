using System.Collections;
using UnityEngine;

public class LoadingBarMoving : MonoBehaviour
{
    private float _distance;
    private readonly Vector3 _defaultPosition = new Vector3(-796.64f, -4.5f, 0f);
    private readonly Vector3 _endPosition = new Vector3(53f, -4.5f, 0f);
    public GameObject LoadingScreenCanvas;

    public void ResetLoadingScreen()
    {
        // Must run before MoveMask, because both animations move relative to the current x.
        transform.GetChild(0).localPosition = _defaultPosition;

    }

    public bool IsFinished()
    {
        // Only x is compared, so any x at or past 53 counts as finished.
        if (transform.GetChild(0).localPosition.x >= _endPosition.x){ return true;}

        return false;
    }

    public IEnumerator MoveMask()
    {
        // _distance is -796.64 - 53 = -849.64. That makes oneStep -5.6643, and subtracting it
        // moves the child right by about 5.66 per frame.
        _distance = _defaultPosition.x - _endPosition.x;
        var oneStep = (_distance/30)/5;

        var steps = 0;
        // Steps 0 to 28 at five frames each give 145 frames, moving from -796.64 to about 24.68.
        while (steps <= 28)
        {
            var microsteps = 0;
            while (microsteps < 5)
            {
                transform.GetChild(0).localPosition = new Vector3(transform.GetChild(0).localPosition.x - oneStep, transform.GetChild(0).localPosition.y,
                    transform.GetChild(0).localPosition.z);
                microsteps += 1;
                // Moves once per frame, so the duration is fixed in frames, not seconds.
                yield return null;

            }

            steps += 1;
        }
        yield return true;
    }

    public IEnumerator MoveToTheEnd()
    {
        _distance = _defaultPosition.x - _endPosition.x;
        // Here oneStep is -14.161. Six frames move 84.964 further, to about 109.64 from MoveMask's
        // end, past 53.
        var oneStep = (_distance / 30) / 2;

        var steps = 0;
        while (steps <= 2)
        {
            var microsteps = 0;
            while (microsteps < 2)
            {
                transform.GetChild(0).localPosition = new Vector3(transform.GetChild(0).localPosition.x - oneStep, transform.GetChild(0).localPosition.y,
                    transform.GetChild(0).localPosition.z);
                microsteps += 1;
                yield return null;

            }

            steps += 1;
        }
        yield return true;
    }
}
