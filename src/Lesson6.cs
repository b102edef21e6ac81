/*
 * Plays a one-frame, tap-to-dismiss lesson. Two atoms appear and slide toward world x = 0, then a
 * single moleculeDude figure takes their place, while three lines of text appear in turn. Start
 * shows the frame through advanceIt. runFrame1 then schedules every iTween tween and starts
 * coroutines that play a sound for each appearance at the same delay. The first tap on this object
 * ends the lesson at once: it asks the Instruction component's gl to makeLevel and destroys this
 * object.
 */
using UnityEngine;
using System.Collections;

public class Lesson6 : MonoBehaviour
{

    public GameObject frame1;//frames
    /// <summary>
    /// Targets of runFrame1. atom1 and atom2 are faded out at 2.5 s, the moment moleculeDude fades
    /// in.
    /// </summary>
    public GameObject getCloseText, andYouCanText, bondText, //frame1
    atom1, atom2, moleculeDude;
    public GameObject tapText;

    /// <summary>
    /// 0 before Start and 1 while the frame shows; any higher value ends the lesson.
    /// </summary>
    private int currentFrame;

    void Start()
    {
        currentFrame = 0;
        advanceIt(); //start the show
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Needs a Collider on this object. With only one frame, the first press ends the lesson, even
    /// in the middle of the animation.
    /// </summary>
    void OnMouseDown()
    {
        advanceIt();
    }

    void advanceIt()
    {
        currentFrame++;

        //stop the story, we are done
        if (currentFrame > 1)
        {
            // A tap during the 3.1 s animation also lands here. Destroying the object stops its
            // pending sound coroutines with it.
            gameObject.GetComponent<Instruction>().gl.makeLevel();
            Destroy(gameObject);
            // Destroy takes effect only at the end of the frame, so this return keeps clearFrames
            // and runFrame1 from running again.
            return;
        }

        clearFrames();

        if (currentFrame == 1)
        {
            runFrame1();
        }
    }

    void clearFrames()
    {
        frame1.SetActive(false);
    }
    void onMoveStart()
    {
    }

    /// <summary>
    /// Timetable: atoms at 0 s, getCloseText at 0.6 s, andYouCanText at 0.9 s, bondText at 1.2 s,
    /// atoms slide from 1.8 s to 2.5 s, moleculeDude at 2.5 s, tapText at 3.1 s. Atoms and
    /// moleculeDude scale from 0.9, texts from 0.01.
    /// </summary>
    void runFrame1()
    {
        // Activated before the tweens, so the targets are active when iTween attaches its
        // components.
        frame1.SetActive(true);

        //animate
        //atoms
        iTween.ScaleFrom(
            atom1,
            iTween.Hash(
                "scale",
                new Vector3(.9f, .9f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .0f,
                "time", .1f
                )
            );
        iTween.ScaleFrom(
            atom2,
            iTween.Hash(
                "scale",
                new Vector3(.9f, .9f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .0f,
                "time", .1f
                )
            );


        iTween.ScaleFrom(
            getCloseText,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.6f,
                "time", .1f
                )
            );

        iTween.ScaleFrom(
            andYouCanText,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .9f,
                "time", .1f
                )
            );

        iTween.ScaleFrom(
            bondText,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.2f,
                "time", .1f
                )
            );

        iTween.ScaleFrom(
            moleculeDude,
            iTween.Hash(
                "scale",
                new Vector3(.9f, .9f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 2.5f,
                "time", .1f
                )
            );

        //animate tap
        iTween.ScaleFrom(
            tapText,
            iTween.Hash(
                "scale",
                new Vector3(.01f, .01f, 1),
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 3.1f,
                "time", .1f
                )
            );

        //play sound effects
        StartCoroutine(playAppear(0));
        // Each sound coroutine uses the delay of the item it accompanies, so sound and picture
        // line up: 0 s for the atoms, then 0.6, 0.9 and 1.2 s for the three texts.
        StartCoroutine(playAppear(0.6f));
        StartCoroutine(playAppear(0.9f));
        StartCoroutine(playAppear(1.2f));
        // The molecule sound fires at 2.5 s, when moleculeDude pops in.
        StartCoroutine(playMoleculePop(2.5f));
        // Final appear sound, for tapText at 3.1 s.
        StartCoroutine(playAppear(3.1f));
        //move
        iTween.MoveTo(
            atom1,
            iTween.Hash(
                "x", atom1.transform.position.x * .3f,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.8f,
                "time", .7f
                )
            );

        // As with atom1, the target x is read now, before the 1.8 s delay. An atom at x = -5 ends
        // at -1.5 and one at x = 5 ends at 1.5, each covering 70% of its distance to world x = 0.
        // They arrive at 1.8 + 0.7 = 2.5 s, exactly when they fade out.
        iTween.MoveTo(
            atom2,
            iTween.Hash(
                "x", atom2.transform.position.x * .3f,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.8f,
                "time", .7f
                )
            );

        //fade
        //atom1
        iTween.FadeFrom(
            atom1,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .0f,
                "time", .1f
                )
            );

        iTween.FadeFrom(
            atom2,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .0f,
                "time", .1f
                )
            );

        iTween.FadeFrom(
            getCloseText,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", .6f,
                "time", .1f
                )
            );

        iTween.FadeFrom(
            andYouCanText,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 0.9f,
                "time", .1f
                )
            );

        iTween.FadeFrom(
            bondText,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 1.2f,
                "time", .1f
                )
            );

        //fade away for the molecule dude to appear
        iTween.FadeTo(
            atom1,
            iTween.Hash(
                "alpha", 0,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 2.5f,
                "time", .1f
                )
            );

        // Both atoms fade to alpha 0 at 2.5 s, the moment their slide ends.
        iTween.FadeTo(
            atom2,
            iTween.Hash(
                "alpha", 0,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 2.5f,
                "time", .1f
                )
            );

        // moleculeDude fades in at 2.5 s, matching its ScaleFrom and the atoms' fade-out.
        iTween.FadeFrom(
            moleculeDude,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 2.5f,
                "time", .1f
                )
            );

        //tap text
        iTween.FadeFrom(
            tapText,
            iTween.Hash(
                "alpha", 1,
                "amount", 0,
                "easetype", iTween.EaseType.easeInSineOutExpo,
                "delay", 3.1f,
                "time", .1f
                )
            );

    }

    /// <summary>
    /// Waits delayIs seconds of scaled game time, then calls playMoleculeMade on gl.ac through this
    /// object's Instruction component.
    /// </summary>
    IEnumerator playMoleculePop(float delayIs)
    {
        yield return new WaitForSeconds(delayIs);
        gameObject.GetComponent<Instruction>().gl.ac.playMoleculeMade();
    }

    /// <summary>
    /// Same wait as playMoleculePop, then calls playAppear on gl.ac. It is started once for each
    /// item that appears in runFrame1.
    /// </summary>
    IEnumerator playAppear(float delayIs)
    {
        yield return new WaitForSeconds(delayIs);
        gameObject.GetComponent<Instruction>().gl.ac.playAppear();

    }

}
