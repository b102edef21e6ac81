/*
 * Runs a four-frame, tap-driven intro: Start shows the first frame, and each mouse press on this
 * object moves on to the next one. advanceIt owns the only state, currentFrame. It hides every
 * frame through clearFrames, then the matching runFrame method activates its frame and schedules
 * iTween scale and fade tweens. Each element's ScaleFrom and FadeFrom share a delay, so items pop
 * in one after another on a fixed timetable that ends with a tap prompt. A tap after the fourth
 * frame asks the Instruction component's gl to makeLevel and destroys this object.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Needs an Instruction component on the same GameObject, because the end of the lesson fetches it
/// with GetComponent.
/// </summary>
public class Lesson5 : MonoBehaviour
{

    /// <summary>
    /// The four frame roots; advanceIt keeps at most one of them active, chosen by currentFrame.
    /// </summary>
    public GameObject frame1, frame2, frame3, frame4; //frames
    /// <summary>
    /// Targets animated by runFrame1 and runFrame2; public so Unity serializes them for wiring in
    /// the Inspector, and each one must be assigned for its iTween call to have an object to work
    /// on.
    /// </summary>
    public GameObject top1, top2, bottom1, bottom2, theECanText, inVariousText, //frame1, 2
    totalHHolder, h1Small, h2Small, h3Small; //frames1
    /// <summary>
    /// Targets for runFrame3; textHolder is the one item faded out rather than brought in.
    /// </summary>
    public GameObject whereDoWe, theText, theEnergy, textHolder, laserText; //frame3
    /// <summary>
    /// Targets for runFrame4, where each laser appears at the same moment as one of the hNnext
    /// objects.
    /// </summary>
    public GameObject violetLaser, orangeLaser, redLaser, //frame4
    h1next, h2next, h3next, h4next;
    /// <summary>
    /// Tap prompts; in each frame the prompt scales in last, after the frame's other items.
    /// tapText1 is animated in both frame 1 and frame 2.
    /// </summary>
    public GameObject tapText1, tapText2, tapText3; //animation texts

    /// <summary>
    /// Index of the frame on screen: 0 before Start, 1 to 4 while the lesson runs. advanceIt
    /// increments it before acting, and nothing lowers it, so no frame is ever shown twice.
    /// </summary>
    private int currentFrame;

    void Start()
    {
        currentFrame = 0;
        // Because advanceIt increments first, this call moves 0 to 1 and shows frame 1 without
        // waiting for a tap.
        advanceIt(); //start the show
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Unity calls this on a mouse press or tap over this object's Collider, so the object needs
    /// one for the lesson to advance. A press in the middle of a frame's animation advances at
    /// once.
    /// </summary>
    void OnMouseDown()
    {
        advanceIt();
    }

    void advanceIt()
    {
        // Increment before checking, so the value tested below is the frame about to be shown.
        currentFrame++;

        //stop the story, we are done
        if (currentFrame > 4)
        {
            // After frame 4 the next tap gives 5. Control passes to gl.makeLevel, and then this
            // lesson object is removed.
            gameObject.GetComponent<Instruction>().gl.makeLevel();
            Destroy(gameObject);
            // Unity carries out Destroy at the end of the frame, so without this return the rest
            // of advanceIt would still run on the object being removed.
            return;
        }

        // Hide every frame first so only the one started below is active. Tweens already scheduled
        // on the hidden frame are not stopped here.
        clearFrames();

        // Only one of these tests matches for values 1 to 4. For example, the second tap makes
        // currentFrame 2, and only runFrame2 runs.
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

        if (currentFrame == 4)
        {
            runFrame4();
        }
    }

    /// <summary>
    /// Deactivating a frame root hides all of its children with it.
    /// </summary>
    void clearFrames()
    {
        frame1.SetActive(false);
        frame2.SetActive(false);
        frame3.SetActive(false);
        frame4.SetActive(false);
    }
    void onMoveStart()
    {
    }

    /// <summary>
    /// Frame 1 timetable: top1 at 0.3 s, top2 at 0.7 s, tapText1 at 1.0 s, each scaled up from 0.01
    /// and faded over 0.1 s. ScaleFrom snaps a target to the given scale and eases it back to its
    /// own, so the scale set in the editor is the final one.
    /// </summary>
    void runFrame1()
    {
        // The frame is activated before any tween is added, so the targets are active when iTween
        // attaches its tween components to them.
        frame1.SetActive(true);

        //animate photon
        iTween.ScaleFrom(
            top1,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.3f,
                "time", .1f
                )
            );

        //animate photon
        iTween.ScaleFrom(
            top2,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.7f,
                "time", .1f
                )
            );

        //animate tap text
        iTween.ScaleFrom(
            tapText1,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.0f,
                "time", .1f
                )
            );

        //fade
        iTween.FadeFrom(
            top1,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.3f,
                "time", .1f
                )
            );

        //fade
        iTween.FadeFrom(
            top2,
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
            tapText1,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.0f,
                "time", .1f
                )
            );

    }

    /// <summary>
    /// Frame 2 timetable: totalHHolder slides in over 0.2 s at once, theECanText appears at 0 s,
    /// inVariousText at 0.5 s, h2Small at 0.7 s, h3Small at 0.9 s, and tapText1 at 3 s. The small
    /// items start at 0.9 scale instead of 0.01, which gives a slight pop rather than growth from
    /// nothing.
    /// </summary>
    void runFrame2()
    {
        // Activated first, as in runFrame1. The MoveTo below names only x, so totalHHolder ends at
        // world x = 0 and keeps its y and z.
        frame2.SetActive(true);

        //animate key number words
        //the energy can take in
        //scale
        iTween.ScaleFrom(
            theECanText,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .0f,
                "time", .1f
                )
            );

        //various ways
        //scale
        iTween.ScaleFrom(
            inVariousText,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.5f,
                "time", .1f
                )
            );

        //animate photon
        iTween.ScaleFrom(
            h2Small,
            iTween.Hash(
                "scale",
                new Vector3(.9f, .9f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.7f,
                "time", .1f
                )
            );


        //animate photon
        iTween.ScaleFrom(
            h3Small,
            iTween.Hash(
                "scale",
                new Vector3(.9f, .9f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.9f,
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
                "delay", 3f,
                "time", .1f
                )
            );

        //move all h spaces in
        iTween.MoveTo(
            totalHHolder,
            iTween.Hash(
                "x", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.0f,
                "time", .2f
                )
            );

        //the energy can take in
        //fade
        iTween.FadeFrom(
            theECanText,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .0f,
                "time", .1f
                )
            );

        //various ways
        //fade
        iTween.FadeFrom(
            inVariousText,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.5f,
                "time", .1f
                )
            );

        //photon 2
        //fade
        iTween.FadeFrom(
            h2Small,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .7f,
                "time", .1f
                )
            );

        //photon 3
        //fade
        iTween.FadeFrom(
            h3Small,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.9f,
                "time", .1f
                )
            );

        //tap text
        //fade
        iTween.FadeFrom(
            tapText1,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 3f,
                "time", .1f
                )
            );

    }

    /// <summary>
    /// Frame 3 timetable: whereDoWe at 0 s, theText at 0.3 s, theEnergy at 0.6 s, then textHolder
    /// fades to alpha 0 at 1.45 s, 0.05 s before laserText appears at 1.5 s, so the earlier lines
    /// clear just ahead of it; tapText2 follows at 2 s.
    /// </summary>
    void runFrame3()
    {
        // Activated before the tweens, as in the other frames.
        frame3.SetActive(true);

        //where do we get the energy
        //scale
        iTween.ScaleFrom(
            whereDoWe,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .0f,
                "time", .1f
                )
            );

        //electromagnetic spectrum
        //scale
        iTween.ScaleFrom(
            theText,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .3,
                "time", .1f
                )
            );

        // theEnergy pops in 0.3 s after theText, which keeps the 0.3 s step set by the two items
        // above.
        iTween.ScaleFrom(
            theEnergy,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.6f,
                "time", .1f
                )
            );

        // laserText waits until 1.5 s, so it arrives after textHolder has begun its 0.1 s fade at
        // 1.45 s.
        iTween.ScaleFrom(
            laserText,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.5f,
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
                "delay", 2f,
                "time", .1f
                )
            );

        //where do we get the energy
        //fade
        iTween.FadeFrom(
            whereDoWe,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .0f,
                "time", .1f
                )
            );

        //electromagnetic spectrum
        //fade
        iTween.FadeFrom(
            theText,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .3f,
                "time", .1f
                )
            );

        // theEnergy's fade shares its 0.6 s delay with its ScaleFrom, so size and alpha change
        // together.
        iTween.FadeFrom(
            theEnergy,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .6f,
                "time", .1f
                )
            );

        // Unlike the From calls, FadeTo leaves textHolder at the alpha given. Nothing in this
        // class fades it back in, and frame 3 is never shown again.
        iTween.FadeTo(
            textHolder,
            iTween.Hash(
                "alpha", 0,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.45f,
                "time", .1f
                )
            );

        // Paired with laserText's ScaleFrom at 1.5 s.
        iTween.FadeFrom(
            laserText,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.5f,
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
                "delay", 2f,
                "time", .1f
                )
            );
    }

    /// <summary>
    /// Frame 4 runs a chain in steps of 0.6, 0.6 and 0.7 s. h1next appears at 0.1 s. At 0.7 s
    /// violetLaser and h2next appear while h1next fades out. At 1.3 s orangeLaser and h3next appear
    /// while h2next fades. At 2 s redLaser and h4next appear while h3next fades. tapText3 follows
    /// at 3 s.
    /// </summary>
    void runFrame4()
    {
        // Activated before the tweens, as in the other frames.
        frame4.SetActive(true);
        //photons
        //scale -- violet
        iTween.ScaleFrom(
            h1next,
            iTween.Hash(
                "scale",
                new Vector3(.9f, .9f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .1f,
                "time", .1f
                )
            );

        // violetLaser appears at 0.7 s, the same moment h2next arrives and h1next begins its
        // FadeTo.
        iTween.ScaleFrom(
            violetLaser,
            iTween.Hash(
                "scale",
                new Vector3(.9f, .9f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.7f,
                "time", .1f
                )
            );

        //orange
        iTween.ScaleFrom(
            h2next,
            iTween.Hash(
                "scale",
                new Vector3(.9f, .9f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.7f,
                "time", .1f
                )
            );

        // orangeLaser appears at 1.3 s, together with h3next.
        iTween.ScaleFrom(
            orangeLaser,
            iTween.Hash(
                "scale",
                new Vector3(.9f, .9f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.3f,
                "time", .1f
                )
            );

        //red
        iTween.ScaleFrom(
            h3next,
            iTween.Hash(
                "scale",
                new Vector3(.9f, .9f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.3f,
                "time", .1f
                )
            );

        // redLaser appears at 2 s, together with h4next.
        iTween.ScaleFrom(
            redLaser,
            iTween.Hash(
                "scale",
                new Vector3(.9f, .9f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 2f,
                "time", .1f
                )
            );

        // h4next ends the chain, so no FadeTo later removes it; it stays on screen with redLaser.
        iTween.ScaleFrom(
            h4next,
            iTween.Hash(
                "scale",
                new Vector3(.9f, .9f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 2f,
                "time", .1f
                )
            );

        // The prompt comes a full second after the chain's last step at 2 s.
        iTween.ScaleFrom(
            tapText3,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 3f,
                "time", .1f
                )
            );

        //fade -- violet
        iTween.FadeFrom(
            h1next,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .1f,
                "time", .1f
                )
            );

        // Matches violetLaser's 0.7 s ScaleFrom.
        iTween.FadeFrom(
            violetLaser,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .7f,
                "time", .1f
                )
            );

        //fade - helps compenstate for antialiasing bug
        iTween.FadeTo(
            h1next,
            iTween.Hash(
                "alpha", 0,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.7f,
                "time", .1f
                )
            );

        //fade -- orange
        iTween.FadeFrom(
            h2next,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.7f,
                "time", .1f
                )
            );

        // Matches orangeLaser's 1.3 s ScaleFrom, the same moment h2next is faded out below.
        iTween.FadeFrom(
            orangeLaser,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.3f,
                "time", .1f
                )
            );

        //fade - helps compenstate for antialiasing bug
        iTween.FadeTo(
            h2next,
            iTween.Hash(
                "alpha", 0,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.3f,
                "time", .1f
                )
            );

        //fade -- red
        iTween.FadeFrom(
            h3next,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.3f,
                "time", .1f
                )
            );

        // Matches redLaser's 2 s ScaleFrom.
        iTween.FadeFrom(
            redLaser,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 2f,
                "time", .1f
                )
            );

        //fade - helps compenstate for antialiasing bug
        iTween.FadeTo(
            h3next,
            iTween.Hash(
                "alpha", 0,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 2f,
                "time", .1f
                )
            );


        // h4next's fade at 2 s matches its ScaleFrom and the moment h3next fades out.
        iTween.FadeFrom(
            h4next,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 2f,
                "time", .1f
                )
            );

        // Prompt fade at 3 s, paired with its ScaleFrom.
        iTween.FadeFrom(
            tapText3,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 3f,
                "time", .1f
                )
            );
    }

    IEnumerator playPChew(float delayIs)
    {
        yield return new WaitForSeconds(delayIs);
        gameObject.GetComponent<Instruction>().gl.ac.playPChew();

    }

    IEnumerator playAppear(float delayIs)
    {
        yield return new WaitForSeconds(delayIs);
        gameObject.GetComponent<Instruction>().gl.ac.playAppear();
    }
}
