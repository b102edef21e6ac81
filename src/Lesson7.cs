/*
 * Shows a three-frame, tap-driven lesson; each frame puts one main figure (hion, hmol, then
 * hionNeg) on screen with a label, a second caption and a tap prompt. advanceIt keeps
 * currentFrame, hides all frames with clearFrames and calls the matching runFrame method. That
 * method activates its frame, switches its own tap prompt on and the other two off, and schedules
 * iTween scale and fade tweens. All three frames share one timetable, 0.5, 0.7, 1.3 and 2 s, and
 * start an appear sound coroutine at each of those delays. A tap after the third frame calls
 * gl.makeLevel through the Instruction component and destroys this object.
 */
using UnityEngine;
using System.Collections;

public class Lesson7 : MonoBehaviour
{

    /// <summary>
    /// Frame roots; advanceIt keeps at most one of them active.
    /// </summary>
    public GameObject frame1, frame2, frame3; //frames
    /// <summary>
    /// Figures and captions per frame: hion with hionText and stableText in frame 1, hmol with
    /// hmolText and veryStableText in frame 2, hionNeg with hionNegText and boomText in frame 3.
    /// </summary>
    public GameObject hydrogensText, hmol, hmolText, hion, hionText, hionNeg, hionNegText, //frame1, 2, 3
    stableText, veryStableText, boomText;
    /// <summary>
    /// One prompt per frame. The runFrame methods set these on and off directly, because
    /// clearFrames does not touch them.
    /// </summary>
    public GameObject tapText1, tapText2, tapText3; //animation texts

    /// <summary>
    /// 0 before Start and 1 to 3 while frames show; the fourth tap makes it 4 and ends the lesson.
    /// </summary>
    private int currentFrame;

    void Start()
    {
        currentFrame = 0;
        // advanceIt increments first, so this shows frame 1 without waiting for a tap.
        advanceIt(); //start the show
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Needs a Collider on this object. A press advances at once, even in the middle of a frame's
    /// animation.
    /// </summary>
    void OnMouseDown()
    {
        advanceIt();
    }

    void advanceIt()
    {
        // Increment before checking, so the tests below see the frame about to be shown.
        currentFrame++;

        //stop the story, we are done
        if (currentFrame > 3)
        {
            // After frame 3 the next tap gives 4. Control passes to gl.makeLevel, and then this
            // object is removed along with its pending sound coroutines.
            gameObject.GetComponent<Instruction>().gl.makeLevel();
            Destroy(gameObject);
            // Destroy takes effect only at the end of the frame, so this return keeps the rest of
            // advanceIt from running.
            return;
        }

        // Hide every frame before the one chosen below is activated.
        clearFrames();

        // Only one of these tests matches for values 1 to 3. For example, the third tap makes
        // currentFrame 3 and only runFrame3 runs.
        if (currentFrame == 1)
        {
            runFrame1();
        }

        if (currentFrame == 2)
        {
            runFrame2();
        }

        if (currentFrame == 3)
        {
            runFrame3();
        }
    }

    /// <summary>
    /// Hides only the frame roots; the tap prompts are switched by each runFrame method.
    /// </summary>
    void clearFrames()
    {
        frame1.SetActive(false);
        frame2.SetActive(false);
        frame3.SetActive(false);
    }
    void onMoveStart()
    {
    }

    /// <summary>
    /// Frame 1: hion at 0.5 s, hionText at 0.7 s, stableText at 1.3 s, tapText1 at 2 s. The figure
    /// scales from 0.9 and the texts from 0.01, each over 0.1 s.
    /// </summary>
    void runFrame1()
    {
        // Activated before the tweens, so the targets are active when iTween attaches its
        // components.
        frame1.SetActive(true);

        //turn on tap text number 1
        tapText1.SetActive(true);
        // Only tapText1 stays on, so no other frame's prompt can show here.
        tapText2.SetActive(false);
        tapText3.SetActive(false);


        //animate hion
        iTween.ScaleFrom(
            hion,
            iTween.Hash(
                "scale",
                new Vector3(.9f, .9f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .5f,
                "time", .1f
                )
            );

        //animate text
        iTween.ScaleFrom(
            hionText,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.7f,
                "time", .1f
                )
            );

        //animate text2
        iTween.ScaleFrom(
            stableText,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.3f,
                "time", .1f
                )
            );


        //animate tap
        iTween.ScaleFrom(
            tapText1,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 2f,
                "time", .1f
                )
            );

        //sound effects
        StartCoroutine(playAppear(.5f));
        // With the call above, one appear sound per item at the same delays as the tweens: 0.5,
        // 0.7, 1.3 and 2 s.
        StartCoroutine(playAppear(.7f));
        StartCoroutine(playAppear(1.3f));
        // The last sound at 2 s goes with the tap prompt.
        StartCoroutine(playAppear(2f));

        //fade
        iTween.FadeFrom(
            hion,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .5f,
                "time", .1f
                )
            );

        //fade
        iTween.FadeFrom(
            hionText,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.7f,
                "time", .1f
                )
            );

        //fade
        iTween.FadeFrom(
            stableText,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.3f,
                "time", .1f
                )
            );

        //fade
        iTween.FadeFrom(
            tapText1,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 2.0f,
                "time", .1f
                )
            );
    }

    /// <summary>
    /// Frame 2 repeats frame 1's timetable with hmol, hmolText, veryStableText and tapText2.
    /// </summary>
    void runFrame2()
    {
        // Activated before the tweens, as in runFrame1.
        frame2.SetActive(true);

        //turn off tap text 1 and turn on tap 2
        tapText1.SetActive(false);
        // Only tapText2 stays on, which hides frame 1's prompt.
        tapText2.SetActive(true);
        tapText3.SetActive(false);

        //animate hmol
        iTween.ScaleFrom(
            hmol,
            iTween.Hash(
                "scale",
                new Vector3(.9f, .9f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .5f,
                "time", .1f
                )
            );

        //animate text
        iTween.ScaleFrom(
            hmolText,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.7f,
                "time", .1f
                )
            );

        //animate text2
        iTween.ScaleFrom(
            veryStableText,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.3f,
                "time", .1f
                )
            );


        //animate tap
        iTween.ScaleFrom(
            tapText2,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 2.0f,
                "time", .1f
                )
            );

        //sound effects
        StartCoroutine(playAppear(.5f));
        // Same sound delays as frame 1, matching this frame's tweens.
        StartCoroutine(playAppear(.7f));
        StartCoroutine(playAppear(1.3f));
        StartCoroutine(playAppear(2f));

        //fade
        iTween.FadeFrom(
            hmol,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.5f,
                "time", .1f
                )
            );

        //fade
        iTween.FadeFrom(
            hmolText,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.7f,
                "time", .1f
                )
            );

        //fade
        iTween.FadeFrom(
            veryStableText,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.3f,
                "time", .1f
                )
            );

        //fade
        iTween.FadeFrom(
            tapText2,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 2.0f,
                "time", .1f
                )
            );
    }

    /// <summary>
    /// Frame 3 repeats the same timetable with hionNeg, hionNegText, boomText and tapText3.
    /// </summary>
    void runFrame3()
    {
        // Activated before the tweens, as in the other frames.
        frame3.SetActive(true);

        //turn off tap text 1 and 2 and turn on tap 3
        tapText1.SetActive(false);
        tapText2.SetActive(false);
        // Only tapText3 stays on.
        tapText3.SetActive(true);

        //animate hionNeg
        iTween.ScaleFrom(
            hionNeg,
            iTween.Hash(
                "scale",
                new Vector3(.9f, .9f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .5f,
                "time", .1f
                )
            );

        //animate text
        iTween.ScaleFrom(
            hionNegText,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.7f,
                "time", .1f
                )
            );

        //animate text2
        iTween.ScaleFrom(
            boomText,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.3f,
                "time", .1f
                )
            );


        //animate tap
        iTween.ScaleFrom(
            tapText3,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 2.0f,
                "time", .1f
                )
            );

        //sound effects
        StartCoroutine(playAppear(.5f));
        // Same sound delays as the earlier frames. These coroutines stop if the final tap destroys
        // the object before they fire.
        StartCoroutine(playAppear(.7f));
        StartCoroutine(playAppear(1.3f));
        StartCoroutine(playAppear(2f));

        //fade
        iTween.FadeFrom(
            hionNeg,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.5f,
                "time", .1f
                )
            );

        //fade
        iTween.FadeFrom(
            hionNegText,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.7f,
                "time", .1f
                )
            );

        //fade
        iTween.FadeFrom(
            boomText,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.3f,
                "time", .1f
                )
            );

        //fade
        iTween.FadeFrom(
            tapText3,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 2.0f,
                "time", .1f
                )
            );
    }

    IEnumerator playPChew(float delayIs)
    {
        yield return new WaitForSeconds(delayIs);
        gameObject.GetComponent<Instruction>().gl.ac.playPChew();

    }

    /// <summary>
    /// Waits delayIs seconds of scaled game time, then calls playAppear on gl.ac through this
    /// object's Instruction component.
    /// </summary>
    IEnumerator playAppear(float delayIs)
    {
        yield return new WaitForSeconds(delayIs);
        gameObject.GetComponent<Instruction>().gl.ac.playAppear();
    }
}
