/*
 * Plays the game's sound effects and background music, and keeps a single mute setting that covers
 * both. Each play method passes a fixed clip and volume to playSFXwithVol, which plays a one-shot
 * clip at the main camera's position unless effects are muted. Update clears the once-per-frame
 * guard flags every frame. On its first run, Update also reads the saved "musicOn" preference and
 * applies it through turnMusicOn or turnMusicOff, which switch music, looping sources and the
 * off-state buttons together.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {

	//audio dude

	public Camera mainCam;


	//sfx
	public AudioClip buttonClick;
	public AudioClip wonLevel;
	public AudioClip justDied;
	public AudioClip madeMolecule;
	public AudioClip gotElectron;
	public AudioClip firedElectron;
	public AudioClip singleSwitch;
	public AudioClip allSwitches;
	public AudioClip violetSound;
	public AudioClip orangeSound;
	public AudioClip infoSign;
	public AudioClip appearBump;
	public AudioClip hitWall;
	public AudioClip pchew;
	public AudioClip spikesUp;
	public AudioClip filterBounce;
	public AudioClip nanoMove;

	//music 
	public AudioSource theMusic;

	//OTHER SFX
	public AudioSource zappyClip;
	public AudioSource whooshClip;
	public AudioSource pullClip;

	public bool mutedSFX;

	/// <summary>
	/// Blocks effects just like mutedSFX, but neither turnMusicOn nor turnMusicOff changes it, so
	/// it keeps whatever value it was given.
	/// </summary>
	public bool fakeMuted;

	public bool mutedMusic;

	/// <summary>
	/// These flags, together with switchJustFlipped, let each guarded sound play at most once
	/// between two Update calls of this component, even if several objects trigger it.
	/// </summary>
	public bool shotPlayed;
	public bool spikePlayed;
	public bool hitWallPlayed;
	private bool switchJustFlipped;

	public GameObject[] offButtons;

	/// <summary>
	/// Playback position saved when music stops, so turning music back on resumes there instead of
	/// restarting.
	/// </summary>
	private float musicSpot;

	/// <summary>
	/// Once true, the saved preference is not applied again.
	/// </summary>
	public bool hasBeenSet;
	
	public void playButton() {
		playSFXwithVol(buttonClick,0.2f);
	}
	
	public void playInfoSign() {
		playSFXwithVol(infoSign,0.2f);
	}

	public void playWon(){
		playSFXwithVol (wonLevel, 0.35f);
	}
	
	public void playDied(){
		playSFXwithVol (justDied, 0.15f);
	}
	
	public void playMoleculeMade(){
		playSFXwithVol (madeMolecule, 0.25f);
	}
	
	public void playMoleculeDestroyed(){
		playSFXwithVol (madeMolecule, 0.25f);
	}
	
	public void playSwitchFlipped(){
		if (!switchJustFlipped) {
			playSFXwithVol (singleSwitch, 0.25f);
			switchJustFlipped = true;
		}
	}
	
	public void playSwitchFlippedAll(){
		playSFXwithVol (allSwitches, 0.25f);
	}
	
	public void playElectronShot(){
		if (!shotPlayed) {
			shotPlayed = true;
			playSFXwithVol (firedElectron, 0.13f);
		}
	}
	
	public void playTokenGot(){
		playSFXwithVol (buttonClick, 0.5f);
	}
	
	public void playViolet(){
		playSFXwithVol (violetSound, 0.25f);
	}
	
	public void playOrange(){
		playSFXwithVol (orangeSound, 0.25f);
	}
	
	public void playAppear(){
		playSFXwithVol (appearBump, 0.1f);
	}
	
	public void playWall(){
		if (!hitWallPlayed) {
			hitWallPlayed = true;
			playSFXwithVol (hitWall, 0.2f);
		}
	}
	
	public void playPChew(){
		playSFXwithVol (pchew, 0.25f);
	}
	
	public void playSpikes(){
		if (!spikePlayed) {
			spikePlayed = true;
			playSFXwithVol (spikesUp, 0.1f);
		}
	}
	
	public void playFilter(){
		playSFXwithVol (filterBounce, 0.13f);
	}

	public void playNano() {
		playSFX(nanoMove);
	}

	/// <summary>
	/// The player's pickup is louder (0.13) than anyone else's (0.08).
	/// </summary>
	public void playElectronGot(bool isPlayer) {
		if (isPlayer) {
			playSFXwithVol(gotElectron, 0.13f);
		} else {
			playSFXwithVol(gotElectron, 0.08f);
		}
	}
	
	public void playSFX(AudioClip whichOne){
		playSFXwithVol (whichOne, 1.0f);
	}

	/// <summary>
	/// Volume is passed straight to PlayClipAtPoint and places the sound at the camera. A null clip
	/// is skipped silently.
	/// </summary>
	public void playSFXwithVol(AudioClip whichOne, float whatVolume){
		if(!mutedSFX && !fakeMuted){
			if( (whichOne != null) ){
				AudioSource.PlayClipAtPoint(whichOne, mainCam.transform.position, whatVolume);
			}
		}
	}

	public void startWoosh(){
		whooshClip.Play ();
	}

	public void stopWhoosh(){
		whooshClip.Stop ();
	}

	/// <summary>
	/// Clears both mute flags, so effects return along with the music.
	/// </summary>
	public void turnMusicOn(){
		theMusic.time = musicSpot;
		theMusic.Play ();
		mutedMusic = false;
		mutedSFX = false;
		whooshClip.mute = false;
		pullClip.mute = false;
		zappyClip.mute = false;

		for (int i=0; i<offButtons.Length; i++) {
			offButtons[i].SetActive(false);
		}

		PlayerPrefs.SetInt ("musicOn", 1);
	}
	
	public void turnMusicOff(){
		musicSpot = theMusic.time;
		theMusic.Stop ();
		mutedSFX = true;
		mutedMusic = true;
		whooshClip.mute = true;
		pullClip.mute = true;
		zappyClip.mute = true;
		for (int i=0; i<offButtons.Length; i++) {
			offButtons[i].SetActive(true);
		}

		PlayerPrefs.SetInt ("musicOn", 0);
	}

	/// <summary>
	/// Calls playButton after switching, so the click is heard only when sound is turned back on.
	/// Turning it off sets mutedSFX first, which silences the click.
	/// </summary>
	public void toggleMute(){
		if (mutedMusic) {
			turnMusicOn();
		} else {
			turnMusicOff();
		}
		playButton ();
	}

	public void Update(){
		shotPlayed = false;
		spikePlayed = false;
		hitWallPlayed = false;
		switchJustFlipped = false;
		// A missing key counts as on and is saved as 1. A stored 0 turns everything off.
		if (!hasBeenSet) {
			hasBeenSet = true;
			bool whatToDo = true;
			if(PlayerPrefs.HasKey("musicOn")){
				if(PlayerPrefs.GetInt("musicOn") == 1){
					whatToDo = true;
				} else {
					whatToDo = false;
				}
			} else {
				PlayerPrefs.SetInt("musicOn",1);
			}
			if(whatToDo){
				turnMusicOn();
			} else{
				turnMusicOff();
			}
		}
	}
}
