using UnityEngine;

/// <summary>
/// Lets a lesson piece (Flasher) name in the Inspector which AudioController sound it plays.
/// </summary>
public static class PlayNoise {

	// The AudioController sounds the lesson frames use.
	public enum SoundIs {
		Appear,
		PChew,
		Violet,
		Orange,
		MoleculeMade,
		MoleculeDestroyed
	}

	public static void playTheNoise(SoundIs whichSound, AudioController ac){
		if (ac == null) {
			return;
		}
		if (whichSound == SoundIs.Appear) {
			ac.playAppear ();
		} else if (whichSound == SoundIs.PChew) {
			ac.playPChew ();
		} else if (whichSound == SoundIs.Violet) {
			ac.playViolet ();
		} else if (whichSound == SoundIs.Orange) {
			ac.playOrange ();
		} else if (whichSound == SoundIs.MoleculeMade) {
			ac.playMoleculeMade ();
		} else if (whichSound == SoundIs.MoleculeDestroyed) {
			ac.playMoleculeDestroyed ();
		}
	}
}
