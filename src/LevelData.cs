/*
 * Builds and holds, in static lists, two sets of game levels, a basic set and a challenge set,
 * each split into 16 category lists. setLevels must run first: it creates every outer and inner
 * list, then calls setBasicLevels and setChallengeLevels. Those two turn each stored level string
 * into a LevelSetup, using LevelParsing.decompressIt and LevelSetup.addLevelFromString, and append
 * it to its category. An addLText call after each level attaches a text to the level just added.
 * The public isChallenge flag decides which set the selector methods return, so callers reading
 * through LevelSetupList() see the set that matches the flag at the moment of the call.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every member is static, so the level data is shared by all code and does not depend on any
/// instance of this component existing in a scene.
/// </summary>
public class LevelData : MonoBehaviour {

	// making Different Categories
	static List<List<LevelSetup>> levelSetupList;
	/// <summary>
	/// Challenge-set counterpart of levelSetupList, filled by setChallengeLevels with the same
	/// two-level indexing and also null before setLevels.
	/// </summary>
	static List<List<LevelSetup>> levelSetupList_challenge;

	/// <summary>
	/// Basic-set per-category lists of int arrays; setLevels gives this 16 empty inner lists, and
	/// LevelList returns it when isChallenge is false.
	/// </summary>
	static List<List<int[]>>levelList;
	/// <summary>
	/// Basic titles, hints and learned texts have the same 16-category shape; TitleList, HintList
	/// and LearnedText each choose between one of these and its _challenge twin.
	/// </summary>
	static List<List<string>>titleList;
	static List<List<string>>hintList;
	static List<List<string>>learnedText;

	static List<List<int[]>>levelUList;
	/// <summary>
	/// Challenge counterparts of the basic lists above, built in the second loop of setLevels with
	/// the same 16 empty categories.
	/// </summary>
	static List<List<int[]>>levelList_challenge;
	static List<List<string>>titleList_challenge;
	static List<List<string>>hintList_challenge;
	static List<List<string>>learnedText_challenge;
	static List<List<int[]>>levelUList_challenge;

	/// <summary>
	/// Defaults to true, so until some caller clears it every selector below hands out the
	/// challenge set. Changing it moves no data; it only changes which stored list the selectors
	/// return on their next call.
	/// </summary>
	public static bool isChallenge = true;
	/// <summary>
	/// Returns the stored list itself, not a copy, so any change a caller makes to the outer or
	/// inner lists is seen by every later caller. Before setLevels has run, both branches return
	/// null. Example: with isChallenge true, LevelSetupList()[2][0] is the first level that
	/// setChallengeLevels added to category 2.
	/// </summary>
	public static List<List<LevelSetup>> LevelSetupList() {
		// The flag is read on every call, so no selector caches its choice; a reference a caller
		// obtained earlier keeps pointing at the old set after the flag changes.
		if( isChallenge ) {
			return levelSetupList_challenge;
		} else {
			return levelSetupList;
		}
	}
	/// <summary>
	/// Private selectors use the same single flag check as LevelSetupList and also return the live
	/// field rather than a copy.
	/// </summary>
	static List<List<int[]>> LevelList() {
		if( isChallenge ) {
			return levelList_challenge;
		} else {
			return levelList;
		}
	}
	static List<List<string>> TitleList() {
		if( isChallenge ) {
			return titleList_challenge;
		} else {
			return titleList;
		}
	}
	/// <summary>
	/// Like the other selectors, returns null for either flag value if setLevels has not yet run.
	/// </summary>
	static List<List<string>> HintList() {
		if( isChallenge ) {
			return hintList_challenge;
		} else {
			return hintList;
		}
	}
	/// <summary>
	/// These per-category string lists are separate from the learned text stored on each LevelSetup
	/// by addLText; this method returns only the lists.
	/// </summary>
	static List<List<string>> LearnedText() {
		if( isChallenge ) {
			return learnedText_challenge;
		} else {
			return learnedText;
		}
	}
	
	// starting vars
	
	public static void setLevels(){
		// Entry point for all level data; it must run before LevelSetupList() is used. Each call
		// allocates fresh outer lists, so a second call discards every previously built level and
		// rebuilds both sets from the strings below, rather than appending duplicates.
		levelSetupList = new List<List<LevelSetup>> ();
		titleList = new List<List<string>> ();
		hintList = new List<List<string>> ();
		levelList = new List<List<int[]>> ();
		learnedText = new List<List<string>> ();
		
		// Sixteen categories are created up front because addLevelFromString and addLText index
		// straight into them; a category number outside 0 to 15 makes the List indexer throw
		// ArgumentOutOfRangeException. setBasicLevels uses categories 0 to 6, so basic categories
		// 7 to 15 end up as empty lists, not null.
		for (int i=0; i<16; i++){
			// Each category gets its own new list; adding one shared list 16 times would make
			// every category alias the same data.
			titleList.Add (new List<string>());
			hintList.Add (new List<string>());
			levelList.Add (new List<int[]>());
			learnedText.Add (new List<string>());
			levelSetupList.Add (new List<LevelSetup>());
		}  
		
		// The challenge set is allocated completely separately, so the two sets never share inner
		// lists and adding to one never shows up in the other.
		levelSetupList_challenge = new List<List<LevelSetup>> ();
		titleList_challenge = new List<List<string>> ();
		hintList_challenge = new List<List<string>> ();
		levelList_challenge = new List<List<int[]>> ();
		learnedText_challenge = new List<List<string>> ();
		
		
		// Same 16-category shape as the basic loop; setChallengeLevels fills categories 0 to 9,
		// leaving 10 to 15 empty.
		for (int i=0; i<16; i++){
			titleList_challenge.Add (new List<string>());
			hintList_challenge.Add (new List<string>());
			levelList_challenge.Add (new List<int[]>());	
			learnedText_challenge.Add (new List<string>());
			levelSetupList_challenge.Add (new List<LevelSetup>());
			
		}
		// Both fillers run only after every list above exists. The order of calls inside each
		// filler fixes each level's index within its category, while the order between the two
		// fillers changes no index because the sets are separate.
		setBasicLevels ();
    setChallengeLevels();
	}

  /// <summary>
  /// Adds the challenge levels category by category. Every addLevelFromString call here is followed
  /// by one addLText call with the same category, so each level receives the text written just
  /// after it. Resulting counts: category 0 has 5 levels, 1 has 3, 2 has 9, 3 has 5, 4 has 7, 5 has
  /// 1, 6 has 5, 7 has 5, 8 has 6 and 9 has 7, for 53 in all.
  /// </summary>
  private static void setChallengeLevels() {
    // First challenge level: it becomes index 0 of challenge category 0, because that category
    // list is empty when this runs.
    addLevelFromString(0, true, "0v2g3f3j393k393m353c3p1q1r2f3k38353i0w3g3i3f3k3f3e3j0w3i353g353c0w0j3p3f3l1e0a26393e340w310w3n313p0w313i3f3l0w0c0q3k38353d1e1q1q1h181j1o181g181h1g181h181m181g181k1865481w053w0d001h4w0m0m1o1g1g1h181h1j181g181l181o1g1i1h181o181g1g1g1g2w0j041k1g181p182w1e041g1o1g181n3w0a01181h1w1p021l1n18");
    // Attaches to the level added on the line above, at this moment the last entry of challenge
    // category 0. The same sentence is also given to the second basic level in setBasicLevels;
    // each LevelSetup still gets its own setLearnedText call.
    addLText(0, true, "Like charges repel - so it's hard for protons to hang out together. Seems lonely, but hey, they stay positive.");
    // Now index 1 of challenge category 0. Its text on the next line goes to it and not to the
    // first level, because addLText always targets Count-1.
    addLevelFromString(0, true, "0v2e353o3k0w393e0w3c393e351q1q1q1h181h1p181g1o1j1g181l182u1g181k180a1h1h1h1g1g1j1g181h1h180w0a061j1j1h1h1h1j1h0w0n081g1g1i1g1h1h1h1g1g1w043w0g011g1g1w0b2w041w0g0b161616161h1h1g181h1l181h0w17051o1g181h1i180w0907181p181o1g1g1g1g2w1c061g1g1k1g181o181w1f001g2w3303181l1n18");
    addLText(0, true, "Line em up, knock em down.");
    addLevelFromString(0, true, "0v2n38313k173j0w3k38350w2g3i3f323c353d1v1q1q1q1h181i1g181g1g1g1h1h0a1g181o181h1h1h1h1g1i1g0w0c0a2u1g181m181h1h1m1h1h1g6w000r0d1m1h1g1g1g1h1h1h1h1j181k181g0w09001m2w0g031g181p181w19021g1g1g6w020b071h1h1g1k1g181n183w0p0516161g1g1g3c1w1m0w1v001m0w1a2w0g041h181n1p18");
    addLText(0, true, "The attraction between hydrogen atoms stems from quantum mechanics.");
    // Index 3 of challenge category 0; with isChallenge true, LevelSetupList()[0][3] returns this
    // LevelSetup.
    addLevelFromString(0, true, "0v273f3f340w2n313c3c3j1q1q1q1h181h1o181g181l181h1m1m1m1h1g181k181h0w055w0e031g1h1h1g0w02061g1k1g1g1g1h1m1w0w021g1o1h1w0h1w110w1b021g1g1h3w0w071g1g2u1g181h1g180w1s081g1g1g1h16181m181h0w09071h1h1g1g1g1g1h1j1w0e061616161h1h1h1g1w0e001n2w01001h1w0b1w243w0v011g1i0w0d021m181j0w032w1q03181l1k18");
    addLText(0, true, "These are challenge levels, made to be a bit harder than the classic levels.");
    // Fifth and last level of challenge category 0, at index 4.
    addLevelFromString(0, true, "0v2k3937383k0w2j3g3133353j1q1q1q1h181j1i182u1h1h1h1g3a3a1g181k181h061h3a3a1g1h1g1h0w0g03181n181h0w051w0j031h1g1g1g1w0i0w040w030w02041h1h1g1g1g1w0503181l181h2w0a2w184w0e083b1h1h1h1g1g1g1g1h2w04021h1h1g0w0a0a1h1h1g1g1k1g1616161g1g0w0d001g0w030j1h1h1g1g1g1g161i161g181m183b1h181h1i181g0w0m03181l1m18");
    addLText(0, true, "Wow, castl scientists *really* wanted you to get an electron.");
    // Challenge category 1 starts here at index 0. Each category is its own list, so numbering
    // restarts even though five levels were already added to category 0.
    addLevelFromString(1, true, "0v210w22393k0w2j38313i3g1q1q1q1h181n181r1h181h1k181g1g1g2u1g1g1j1g0a1g1g1g1h1h2u1g181p181j3w0b071g1616161g181k181w0e011j1g0w0s021g161i6w070g0f16161g1g1g1t1h181l181g1g1h1h1o1g0w08071h1h1h1h2t1h1h1g0w0f001g0w34061a1g181m181h1h6w030a001k1w16001a1w2q031n1g1h1h6w010p09181h1i183t1h181k1g18");
    addLText(1, true, "Scientists think protons might live forever. But they've forgotten the destructive power of video-game spikes.");
    // Index 1 of challenge category 1, reached as LevelSetupList()[1][1] while isChallenge is
    // true.
    addLevelFromString(1, true, "0v243f3437351q1q1q1h181j1p181r1g1g3a3a3a3a1g1h1g1g1g1h1h1h1h1g181h031i181o1h1w090v1i1g181h1h181h1h1h1h1g181p181h1h1g1g1h181l181t1h181o1819191h181h011l180w061w0t0w1o031g181l182w110w0f011k1g1w232w1n1w0p063c3c3c3c1g1h1h0w0b03181l1l18");
    addLText(1, true, "Atoms are mostly empty space. If the atom were a mile across, the proton would be a postage stamp.");
    // Third and last level of challenge category 1, at index 2.
    addLevelFromString(1, true, "0v210w233i3f3n341q1q1q1h181i1h181r1h181h1j181g181m181a1a1g1g1h1g1g041g1g1h1h1g6w010e0n1i1g1h1h1g1g1h1t1h1g1h1h1h1g1g3s1g1g1g1g1d1h1g1g1w0d1w030w19001h0w0n2w0a041o181k1g1h1w0c07181p181g1g1g1g1h2w0u091o1g181n181h1h1g1p1g0w0o0a1n181g1g1g1g1h1h1g1g1g2w0d081j1j1j1j1h181l1k18");
    addLText(1, true, "Real scientists can separate molecules and atoms based on mass, using a device called a spectrometer.");
    // Challenge category 2 begins; it receives nine levels, indices 0 through 8, the largest
    // challenge category.
    addLevelFromString(2, true, "0v2f3i34353i0w2d313k3k353i3j1q1q1q1h181j1n18391g181h1h181h181k181g0w0307371g1g1g371g371g2w0f042u1g181l181w0d00371w0e0b2u1g2u1h1h1h161h181h1g180w0q061h1h1i1g1g1h181w0c061h1h1h1g1g1g1j0w1u001h0w1g021g1h1j1w05021g1g1g1w1l1w2k00381w2j011g383w0f0b1l1g1g1a181o181h181l1m18");
    addLText(2, true, "You'll notice that the laser light is spread out across the whole level. To an atom, a laser beam is huge!");
    addLevelFromString(2, true, "0t2k3n3f0w2i3f3f3d3j1q1q1q1h181j1n181g1g161g181k181h1g1g1g1g1h0w080b1g1i161g1g371g1g1h1g1p1g2w0g0116166w060w0w1406381g1g1h1g2u1g2w0v021g1g2u1w0i6w011w02181n186w010c5w0s4w1c0f3c1g181m181h181h1i181g1g1k1g1g1h2w090w2g0w3p011j18");
    addLText(2, true, "Ultraviolet and orange are just two of the many colors scientists use to jump electrons around.");
    // Index 2 of challenge category 2; the next line attaches its text while the category's Count
    // is 3.
    addLevelFromString(2, true, "0v2c35393j3l3i353c3p1q1r213e0w3f3i313e37350w2c313j353i0w3n393c3c0w0v323f3f3j3k0a3p3f3l3i0w353c35333k3i3f3e0w363i3f3d0w3k38350a3j3533053f3e340w3k3f1w0d0w030q393i340w3i393e371e1q1q1h181h1n181g181h1g182u1g1g2u1g1g0w08071k1865481g181h1g2w02011m183w082w0t0r1h1h1g1g1g1g1h1h1h1g1g1g161616161g1g1l1h1g1g1o1g1h1g1g380w0h061g1g161g1g1g1h0w0s001g0w1k081k18161i1g161h1h1h0w0b081p181h181n181g181o0w07001o3w070b371g1g1g1g1o1o1h181l1k18");
    addLText(2, true, "Each photon of this Orange light has just the right energy to get your electron from level 2 to 3.");
    addLevelFromString(2, true, "0v2f3l3k0w3f360w2i353133381q1r2k38313k0w3d353k353i0w393e0w3k38350w0j3c3f3n353i1d3i3937383k0a33313e0w32350w3d1w0c0v3p0w38353c3g363l3c1q1q1h181j1l181g1g1g1j38371j1j1g181l181r1h1h1h0o1g65481g1j181k181g181n181h1h1g1p1g1g1j1j1j1g181o180w0c0w12001j6w010a01371g6w080l001l4w1d021h1j183w23031o181i1g1w2w0e381j1j1g1g3c1g1g1g1t1h181l1m18");
    addLText(2, true, "When adding energy to molecules and atoms, the order you shine light in really matters.");
    addLevelFromString(2, true, "0v2239370w2j3n393k33381q1q1q1h181i1h182t1h181h1i181g181h1j181h1h1h0v1h1g1p1g1g1g1g1l1g181m182t1h1h1h1g181h1k18161g1g2u2u2u1h3t1g181l0518381g1g1g163w0f081h1g371g1g371g181k0w0w011i2u0w0w001r6w010w03181h1m181w05051l183t1h1h1h0w250w2t08181n181t1h181k1o18");
    addLText(2, true, "Once you collect all the stars of wisdom, you will have... many stars of wisdom.");
    // Index 5 of challenge category 2, since five earlier calls with category 2 come before it.
    addLevelFromString(2, true, "0v223c3f333b353i1q1q1q1h181h1o181g1i1g1h181h1k181616161g181m181h18021n181g0w030n1k1g1g1g3a3a3a1h1h1h1g381g1g1g371g181o181h1h1h1g1w1a1w07042u1g181k180w040w1h051h1h1g1g1g1h0w0e001g6w010d031g1o1o1g0w251w0r03181l181o5w0b0w171w0p041g1g2u1g1g0w0b03181l1l18");
    addLText(2, true, "Bonds: You gotta know when to make 'em, know when to break 'em.");
    addLevelFromString(2, true, "0o2i3f3f3d3p1q1q1q1h181h1o181g1g1g1g2u1g1g1g1g1h1g1g1w070m1h1h1g371g1g1g1g371g371h1g181l181h1h1g1g1g1h2u4w11011o1g0w0c011h1g0w0406181m181g1g1p1g0w090w16021o181j3w1b083c1g181k181k1g1g1j2w0e0w1u011g1g0w0c02371g1g2w2q0w0r001r1w2p0w09021o181g0w0301161g0w12041h1h1g1i1g0w2e00162w0c0w13001t0w04011o18");
    addLText(2, true, "Ultraviolet light has a lot of energy... it's no small feat to excite hydrogen.");
    addLevelFromString(2, true, "0v293e3j3934350w2a3f321q1q1q1g161g181h1h181h1g1g2u1g1h181n181g181k0d181h1g1g1g1g1h1g2u1g1g1g381h5w0g071i1h1g1p1g1g1g1g3w0g01371g2w09011l183w0e001g0w0d02181o183w1b2w2100181w02021p1g1g0w0o3w0b3w0m021g1l1g0w34061h1g1g1g1g1p1h1w056w063j0w0m021g1g1h0w060w4d0w05051g1h381g1g1g3w0b041h181j1l18");
    addLText(2, true, "Quantum mechanics tells us that even two distance hydrogen atoms can share and swap electrons.");
    // Index 8, the ninth and final challenge level in category 2.
    addLevelFromString(2, true, "0l2g393c3c313i1q1q1q1h181h1o182u1g181l181h1g1h2w060w05031m181h1h0w060w0j0w05041m181a1a1a6w010c1w0p0g1g1o1g1g1g1h1h1g1g371g1g1g1g1h2u1g0w143w1a1w0t6w001n1w0c2w13001h0w0k041k181p1g1a5w28001k1w14021616161w063w1o01161i0w0c071k182u1h181l1k18");
    addLText(2, true, "Having fun, hot shot? Try making your own levels with the editor.");
    // Challenge category 3 receives five levels, indices 0 to 4.
    addLevelFromString(3, true, "062i3f3l3e340w310w03003i1w090m1q1q1q1h181j1m181i1h1h65491g181h1g183b1h1h161h6w020c0c1g65491h1h1g1g1h181o181g1h4w0d0w0b071h1h1g1h1h1k1h1h4w0c022u1h1h0w12031p181g1g0w131w026w020b0l181h1l181h1h1g1g1g3c181n181g181k181h181l1k18");
    addLText(3, true, "At room temperature, molecules of air zoom at about 500 meters per second.");
    addLevelFromString(3, true, "0k2j3g3535341q1q1q1h1h2u1g181k181j1g181l181h0w08011g1h0w08001g0w036w010c041o1g1g1g1g3w0e011h1g0w096w010t031h1g1i1g6w040e6w020t051j1h1h1616163w0t0b1h1h1h65491g181h1i181m1h4w0a0w3k012u1m5w0c001i2w0n001h0w34011o180w04061m181g181h1g180w3i011g18");
    addLText(3, true, "An air molecule would cross a football field in two seconds... if it didn't bump into other molecules along the way.");
    // Index 2 of challenge category 3. Reordering the calls within a category renumbers its
    // levels; moving a whole level-and-text pair to another category only changes which list it
    // lands in.
    addLevelFromString(3, true, "0v210w273i35313k0w24393m3934351q1r23313e0w3p3f3l0w37353k0w1k0w283p0v343i3f37353e0a213k3f3d3j0w313c3c0w313c3f3e351v1q1q1h181h1o181g180j1h1h181h1g1g1g1h1h1g1g1g1p1g181n181h371g1w0d1w09071r1h1h1h1g1g1g1h0w0d041h1j181p1g4w08011o1g2w080f1l181h1h1g65481g1g1g1g1l1g181o180w0d4w0k1w1r0b1t1h1g371g1g1g1h1h645c642w01041g1g1g1g1h0w0r061l181h181l1k18");
    addLText(3, true, "Using heat to break H2+ apart?  You'd need to get to incredibly hot.  How Hot?...");
    addLevelFromString(3, true, "073b3e3f333b0w3b3e0w050g1q1q1q1h181h1o18645g645g1g1h645c642w010f1h1g181m181h1h1g1g1g1h181l181g370w00081g1g1h1h1g1g1g1h1h0w0r051p181h1h391g0w0b011r1g2w0b071g1p1g181h1j181h6w02080a181n181l1g181k181p1g1h0w0p031k181t1g3w1903181h1l180w172w0603181l1k18");
    addLText(3, true, "Heat energy moves molecules in three ways: translation, rotation, and vibration.");
    addLevelFromString(3, true, "0v223f3o353j0w27313c3f3i351q1q1q1h181i1h181g181h1g181h1h1h1h1g1g1h091g1g1p1g181l181o1g1h1w0f071o1h181k18645g640w010e1h181n181g1g1g1g1h1g181m181h1g0w080a1h1g1g1g1g645g1g181h1g0w1t011g1g1w0c011k1g0w1g091p645g1g1p1g1h1h1g1g0w15001g6w011e021p1h1h3w0e0w2w011g1g0w0a021k181o1w04001h0w12011g1g1w1u1w3802645g1g0w1m03181l1m18");
    addLText(3, true, "You'll notice that when molecules split in this game, your proton always ends up with the electron.");
    // Challenge category 4 receives seven levels, indices 0 to 6.
    addLevelFromString(4, true, "0v2c313n3j0w3f360w213k3k3i31333k393f3e1q1q1q1h181h1o181g1g1g1g1h1g0c181k181h1g1g1g161i1h1h1g1g1w0g041g1n1g1g1h0w0a0b16161h1h1g371g1g1h181m182w15051h1g1g1g2u1h0w041w051w1m041h1g1g1g1g3w0a011g1g1w190b1h1g1k1g1g1h1g1g634h1g1g3w0n041h1g1g1g1g3w0a6w021i1w2h041g231g1g1h0w0k021h1l180w152w0603181l1k18");
    addLText(4, true, "Oxygen atoms contain eight protons, which means they can hold many more electrons.");
    addLevelFromString(4, true, "0v313j3j393j3k313e3k1q1q1q1h181m18391g1g1g1h181n181g181h1j18161i1h011h1g0w0k0e1l1g181l1816161h1h1g181h1l181h6w00060w19031k181j1j1w05031g1g1h1h0w0f031g1g1g1h6w0106001h1w0a07634h1g1h1g1g1h1g4w072w0j6w09156w010h0w2i021g1p1h5w0g002u0w0g021l1n18");
    addLText(4, true, "Oxygen's inner shell of two electrons isn't shown in this game. What you see is the second shell.");
    // Index 2 of challenge category 4. The catIs value here and on the addLText line below must
    // match, or the text lands on the last level of some other category.
    addLevelFromString(4, true, "0v3f380w3d3p110w2c313j353i3j111q1q1q1h181h1h182t1h181l181g181h1h18061j1g2u1g1h1h1g2w0a032u1g2u1h4w0a3w0l011g1g0w0e041l181h3t1h0w05031g634g1g3w0e081h1h1h645s1h1h1h1g2w0v0e1o181h161h1h1h1g231g1h1g1g231g1w0f011h1g1w0p0d1g1g1g1k1g1g371g371g1g1h1h1g6w080u1w3i0w2n011k18");
    addLText(4, true, "The width of an oxygen atom is about twice as big as hydrogen.");
    addLevelFromString(4, true, "0v2k3f3f0w2e3537313k393m351q1q1q1h181h1o181g1g1g645o645o1h1g181o18083b1h1h1g634h1g1g1g6w000d04181h1l181h0w06091o1816161g181k181h1h0w0i061i1823634h231h1w0a3w0t0o1k18634d1g1g1h181p181g181n181j1g181m181h1h1g1g231g1w01051j1g2u1g1g1g0w2m021h1h1g6w000t03181l1k18");
    addLText(4, true, "Oxygen is a very reactive element, so it readily combines with other atoms.");
    addLevelFromString(4, true, "0o2k38350w2k3l3e3e353c1q1q1q1h181h1o181g181l181j181k0w07091k181h1h1g231g1g1g1g6w020f6w050t1w1303181m181g0w13081h1h1g634g1g1g1g1h6w010f02181n180w040b1m181h1h1g1g1l1g1g37371g5w0e2w0p081g1h3s1g1g1g1d1h1g1w3300232w2b071h1g1i1g1h1h1g181w02021h1g1g0w2c021l1k18");
    addLText(4, true, "As with H2, if you add too many electrons to O2, the molecule will break apart.");
    // Index 5 of challenge category 4; the seventh and final one follows two lines later.
    addLevelFromString(4, true, "0p223l3i3e111q1r213c3c3f3n35340w293f3e3j1c0a281i2f1c0w0w040q1b1q1q1h181h1o181g181h1l181h1h1g37371g181h1g18653w1g1h0w06061m18634h634h1g0w07021h1h1g4w116w05060b1g1g1p1g181o181l1g1g1h1h6w000q0b1l18232323231g1g1g65481g6w000n03181l1k18");
    addLText(4, true, "The electrons around the oxygen are arranged in a Lewis Dot Diagram.");
    addLevelFromString(4, true, "0l38313i340w3n313k353i1q1q1q1h181h1o181g181h1g0w02031g1g1g1h1w080i1l181h1h1g1g645s645s1g1g1g634g1g181n180w0g00182w02031g1g1g1h2w0804181h1g231g6w070b061g1g1g1h1h1h1g1w062w04041h1g1g1k1g1w0h02181o180w22021g1g1g1w0c0a1g634h1g181k181p1h1h1g1w0h02653w1h2w0v03181l1k18");
    addLText(4, true, "The only electrons drawn around oxygen are the Valence electrons, or outermost shell.");
    // Category 5 receives only this one level in the challenge set, so LevelSetupList()[5] has
    // Count 1 when isChallenge is true.
    addLevelFromString(5, true, "0v3d39333i3f0w3n313p3j1q1q1q1h181h1o18645s1g181k182j1g161g2j1g1h18081l181g181n18161g1g6w020b001p3w0b081g1g1l1g1g1g1g161g6w030r0w0b051g161g1h1h1g5w1l031p161p1h0w0d031m181h180w06031g181h1k0w090r1l181g1g1g1g634h1g2j2j2j1g2u1g1h1h1h645g645g1h1g181h1h180w0t011l18");
    addLText(5, true, "Microwave ovens are not 'tuned' to water, that is a myth.");
    // Challenge category 6 begins; its five levels occupy indices 0 to 4.
    addLevelFromString(6, true, "0i2e313e3f3j3g38353i353j1q1r2n38353e0w3e6w010h0v0w313i350w333c3f3j351c0a3c313j353i3j0w3f3e3c3p0w38393k0w313k3f3d093j0a293e0w32353k3n350w1n0c3k38353d1e1q1q1h181j1l18370w00071g161g181p181h1h0w0a6w080b0d1l181h1h1j1g1h1h1g1h1g1h1h1h2w0f012u1j6w010f041g1g331g1g6w040h1w1h01371j1w11011g1g5w1h2w0a021g1i1g5w0f011h1g0w0q021g1g1g1w0f0165481w1i061l1g1h181n181g1w4603181j1n18");
    addLText(6, true, "Plasmonics: if tiny metal spheres get close, they'll focus incoming laser light.");
    addLevelFromString(6, true, "0v2e313e3f2g3i393d351q1q1q1h181h1i181g1g1g1h181h1k181g1p1g1h1h1h1g04181k181h1h0w07051g1h1616161h0w086w010g001g0w19001h0w0g2w023w0b0f1g1g1g2u1g181l181h1g1g1v1h1h1h1g1w0e062u1g331g181m180w25011g1g1w0f08181p181r1h1h1g1l1g1w35051h1g181h1m181w05031l181i1h1w05051t1h181j1m18");
    addLText(6, true, "By letting us focus light so tightly, plasmonics let scientists manipulate single molecules.");
    // Index 2 of challenge category 6. With isChallenge false, LevelSetupList()[6][2] returns a
    // basic-set level instead, so the same indices name different levels in each set.
    addLevelFromString(6, true, "0n2e313e3f243f3437351q1q1q1g1g1g1g161g1g1g1g1i1g1g1w0908181m181h181h1g181g6w0108061k1k18311g1g312w020a1g1k1g181i1i181h1h1g1h5w02061g1g1v1v1v1v1h5w0e051h1r1g181p180w0w0w05001n0w1s00180w0a0a1g1g2u1g181h1g181h1h1h0w05001n1w31071j181t1h181i1g18");
    addLText(6, true, "Did you shut off the auto-fire when you left the level? What were you, raised in a barn?");
    addLevelFromString(6, true, "0v24353d313e340w310w2i31393j351q1q1q1h181h1o181g181h1l181h1h1g1p1g0e181h1j181h1h33333332181h1i181h1w0d2w0p6w0c06031g1l1g182w15051g181m18371g1w01031g1h1h1h0w0e081h1k181i1h181l1k18");
    addLText(6, true, "The nanospheres scientists use are much bigger than Hydrogen. We used a bit of artistic license in this game.");
    addLevelFromString(6, true, "0t24393d3d353i1q1q1q1h181h1p181g181l181h1g1h1h1h1h2u1g2u1h1h1h6w010f021g1p1g0w0m2w0f01331h6w070v02181p182w0p011o1h2w06001h3w06001g0w06061k181k1h1h1h1j1w08021h1p1h3w0t081g1j1j1g1g1g1g1h1g6w010f0d1j1j1g181n181616161h1h2u37380w01071g181m18161g1g1h0w1c0w230e1g1g3c1g1g1g1g161g1i1h181j1m18");
    addLText(6, true, "How to plasmonic nanospheres focus laser light? Are they like tiny lenses? Question marks?");
    // Challenge category 7 receives five levels, indices 0 to 4.
    addLevelFromString(7, true, "0v2d3l1d2f3e351q1r253m353i3p0w3e3f3n0w313e340w3k38353e0a2k38393j0w0v3j3g353339313c0w2j2k2d0w3n393c3c0a2j383f3f3k0w3f3l3k0w310w3d3l3f0v3e1e1q1q1h181j1m183l1g181h1h181h1g1h1h1h1g181h1i1865481g1h181h1j0g181g1g1g1g1h1h1h1g371g181h1g181k1g1w0b0b181h1k181h1h1h1g2u1g181h0w0c001g3w0j0w1t031h161h1h2w0m061o181h1h1h1i1h0w0c2w11041h1m1m1m1h1w23083c181n181h181k1h18");
    addLText(7, true, "Muons hang out closer to the nucleus of an atom than electrons.");
    addLevelFromString(7, true, "0m2d3l3f3e0w243f34373p1q1q1q1h181j1o181g181k181h1w04023a1g1h0w0a09391g181l181h1h1g1g1g2w0e0b1g1g1h1h1g1g1g1h1h1h1h1g5w0g02181o180w0m0w1b051g1g1j1j1j1j3w092w0505181m181i3n1h2w19021h1l183w14001k0w0q031n181g1g0w060c1k18391g181h1h181h181l1l18");
    addLText(7, true, "Knock knock. 'Who's there?' Interrupting particle-physics cow. 'Interrupting partic-' Muon!");
    // Index 2 of challenge category 7; three of its five levels are in place after this call.
    addLevelFromString(7, true, "0v28353c393l3d1q1q1q1h181k182t1h181m182t1h1h1h1h1g181n181m1m1m1m1g02181i1g1w02021p181m2w0d051o181h1h3t1h0w15013t2t0w16051g181h1k181h1w1d071h1l181h1h16161g2w0g003l3w07012u1h1w071w0o1w2d041l1m1g181l0w14001h3w1k09181h1j183t1h181i1g18");
    addLText(7, true, "Muons glue Hydrogen molecules together so closely, the protons will fuse into Helium!");
    addLevelFromString(7, true, "0v213c3338353d393j3k1q1q1q1h645g181n181h1h1h2t1r1h181h1l181g1g1o1o091g1h1h3l1g181h1h181o1w0a051g181p181h1g6w1o0m071k181l1g1g1g1g1h6w09290e654465441h181o183t1t1h181j1p18");
    addLText(7, true, "Sure, you could make Helium with muons, but it's far easier to mine it out of the ground.");
    addLevelFromString(7, true, "0p2q31371q1q1q1h181h1h182t1h181l181g181m181h1g181n181h0w056w010a021g1g1h4w03023t1g1g0w0c081h3l1g1g1j1g1g1g1j4w03001g6w0b0h071g1l1p1h1g1g1g1h4w03061g1h1h1g1g1g1h4w03063s1g1g1g1g1d3s0w05041d1g1g1g2t0w07001h0w0p051g1h1h1616164w3q071g2u1g1h1h1g1i1g5w0e0b1g1g1h181o183t1h181k1k18");
    addLText(7, true, "Given how it's made, the helium in this game doesn't contain neutrons, which is pretty unusual...");
    // Challenge category 8 holds six levels, indices 0 to 5.
    addLevelFromString(8, true, "0v2g313i3k39333c353j0w313e340w2n313m353j1q1q2v2m2v1q1h181h1n181g180d1m181h1h1g181k181h1h1h1h1g1h0w08011g1h0w071w0b001h1w04081g181h1i183b1g1h1g1w09041h183b1g1g3w0a041j183b1h1g1w0j5w0t021h1h1h0w03051g1h181n181g0w0n1w2g001g0w2s011i1h0w0i041h1m181g180w04001h1w09051k1h181j1m18");
    addLText(8, true, "These levels were built by players as part of Chemistry Week 2014. Want to make your own levels? Fire up the editor and get started!");
    addLevelFromString(8, true, "0v263f3f3k32313c3c0w273f313c3g3f3j3k1q2d313b350w3k38350w3n393e3e390o3e370w3g3f393e3k111q2k35333e3f2k3l3i331q1h181n181g0w030o161i1g181h1l1816161g181k1k181k1g1p1g181i1j182t1r2t0w01061g1g1h1g1h1g1g0w09022t1r1g0w1b0c1h1g1h1g181h1i181h1h1h1g1h0w0300182w02031g2u1g1g2w0800180w02011k182w04023t1t3t0w012w0a011h1t2w0a03181j1l18");
    addLText(8, true, "If an atom were the size of a football stadium - the nucleus would be the size of a pea.");
    // Index 2 of challenge category 8. Every call creates a new LevelSetup, so no two entries in
    // any category share an object.
    addLevelFromString(8, true, "0v2c3f3m350w2j3k3f3i3p1q1r243f0w3p3f3l0w33383f3f3j350w3k3f0a2j3k310v3p0w3k3f37353k38353i1v1q210w2i313e343f3d0w2g3c313p353i1q1h1h1h2t0v1h1h1r1h181h1h181i38161g1g161g161a1a1e1e19191g1g3n1h383816313116011g1g5w0h0i1h1h1h1h3t1h1h1t1g65481g181n181h1h1g180w1n041p1g1l1g1h1w0a041l181h1h1j3w06021a191e1w02051j1j1a1e191a0w020c1h181h1p182u2u1h1h161h1h2u6w0106021p1p1h1w0h6w0206021a1a1h1w0h011e1e2w060219191h2w0h003c3w0h0w060w0h03181h1o18");
    addLText(8, true, "What? No, I'm not crying. It's just... really dusty in here.");
    addLevelFromString(8, true, "0v3c3f3k3k353i3p1q1r1l1g150w3338313e33350w25313j3p0w3d3f34351e1e1e010a1l6w010n0w0u0n3f3j0w2d3f3435111q1q1h181h1o181o1o1o161v38381j1j0w0306161o1o1o1h1h1o2w0h0n1j1a1j3m3a1j1g161o1o1h181k181v1v1j1a1a1e1j1j191j0w0h041h1h1h1n1h0w1e0c1919191e19191g1g1g163b1h1h1w0g001e0w11033t3t1j1g2w0h001n0w0h002u1w0i091m1m1g1j3737371h1h1h0w0h001j1w26031g1g1g1g3w0h0a1n1h1j19191a1j381h1h1g0w0j001i1w3a0o1e1e191j3838381g1h181m181k65481g1a1e191616161g161o0w46051h181l18161h0w4w061h181h1i183c1h2w09021i1l18");
    addLText(8, true, "We all need a little chaos now and then.");
    // Index 4 of challenge category 8; the next level is the category's last, at index 5.
    addLevelFromString(8, true, "0p211d2d313q351d393e371q1r2n313k33380w3p3f3l3i0w3k393d0w0i0v1e1e1e0a313e340w3d313p0w3k38350w363f3i3335183j190w32350w3n393k381w1b0i1q1q1h1h1h1g181k1865481g181l181616161h1w0f0h1h1h18161i161g1g391g1h181o181g1g1g161w0n091k1h1g1g1g1h2u1g1g1h1w070g1h1h2u1g1h1h3a3a3a1h1p1g1p1h1g381g0w0h031g1a1h1h1w0h042u1g2u1h1g0w1b3w13031616161h0w32021g371g0w0g1w3c011j1g0w2l051h1h1h1j1g1m0w0a091h1g181h181p181j181n0w07021n1j18");
    addLText(8, true, "I dare you to make an even more puzzling level. And how could you turn down a dare from a star-of-wisdom?");
    addLevelFromString(8, true, "0v3i353d3f3k350w333f3e3k3i3f3c0w313731393e1v111q3n38353e0w3g3l3j380h0w333f3d353j0w3k3f0w3j383f3m350w333f4w0e1w0s0v1c0w32350w3g313k39353e3k1e1e1e1q213e343i351q1h181h1o181m1i1g181h0t1j181h1h1m1m1m1g181n181h181h1h181g1g1g1g1h1g1h2u1g1h1h1h1h1g0w0l0a33161g1h1g1g1h181l181g0w030k1v161h1h1g1g1g3a1h1h1o1h1g3c1g1g1g161k161g0w0v041g1g1h1h1g1w1i0916161h1g1h1g1h1p1o1g1w0h061g1g1g1h1h1h1h0w1u001o0w1u091o181h3s1d1638373b1h1w3901391g0w0a011g1h2w49041h181j1k18");
    // The learned text for this level, and for each category-9 level below, is the literal string
    // "Blank.".
    addLText(8, true, "Blank.");
    // Challenge category 9 is the last filled category in this set: seven levels, indices 0 to 6,
    // while categories 10 to 15 stay empty.
    addLevelFromString(9, true, "0j2d393i3i3f3i1q1q1q1h181j1n181g181k181o1h1w0502645g1h0w0b041g181l181h2w046w010c021k181k6w020d0w0v0w0h1w0l1w1n5w0d0w072w0407181n181g1g1g1h1g0w0308181h1h181g1g1h1g1g0w09031j181g1h1w07011k182w07051k1j18241g1g6w4q00021h1g1g2w00001h4w076w3c00011g1g");
    addLText(9, true, "Blank.");
    addLevelFromString(9, true, "0v2d393j3k1q1q1q1h181k1j181g1g1g1g1h181m181g181h1l181h1h1g1g1k1g1g0b1g1o1g181l181o1g1g1h1h1g2w0m0b3s1g181h1g181d1g1g1g1g1h0w080w020f1j1g1g1g1g1h1h1g645g1g181o181j1g0w0a0w020w0d001h0w0e021o1h1h1w0d001g2w0c011g1g1w07031h1k181g0w0e041j1n18241g0w0g6w5d00011h1g3w01001g6w2u00011g1g");
    addLText(9, true, "Blank.");
    addLevelFromString(9, true, "0v2j3k3f3i3d0w233c3f3l341q1q1q1h181j1n181g1g1h1h1g1g1g1g1h181o181g0w06031g181k180w04021l181h0w05031k181o1g1w0j021g1k1g0w060w0g021o181h0w1c04645g1g1g1h4w0d3w19071g1g1g1h1h1g1h1h6w030f031g1g1g1g6w090f031g1g1o1g2w170a1h1i181h181l1n18241g1g6w6o000w7g011h1g6w1p75011g1g");
    addLText(9, true, "Blank.");
    addLevelFromString(9, true, "0v2f3e0w2k3i31333b1q1r210w26353n0w253o3g353i393d353e3k313c0w2j2k2d0v0a2c353m353c3j0w28353i351e1q1q1h181h1o181g181o181h1g1g1g1g161i1h0n1h1g181l181h1h1g1h1g1g1g2u16161h1h1g1k1g1g1g1g1h1w0h3w0p041g1g65481g2w0g061h1h1g1g1g1g1h5w0o0b1h1o1h1g1g1g1h1h1h1g1g1g0w05071h1g1g1h1g1h371h0w060w0a081g1h1h1h1h2u2u1h1g0w07001g0w0c0922181h1l181h181p1g18");
    addLText(9, true, "Blank.");
    // Index 4 of challenge category 9; two more follow before the set is finished.
    addLevelFromString(9, true, "0v2l3g3j0w313e340w243f3n3e3j1q1q1q1h181h1o182u1g2u1g181o181h2u1g2u0d1h1h1g1k1g181p181h1g1n1g1h1h0w0g6w020o08181h1h181h1g1g1g1h6w030a0116181w0l0e181l181g181h1l181h1h1i1g1g371g3w030c381g1g1g1g1h181p1g18241g1g6w3f00011h1h6w0500001g6w3f486w0u00011g1g");
    addLText(9, true, "Blank.");
    addLevelFromString(9, true, "0v2j3k393d0w2g31333b1q1q1q1h181i1j181g181h1g181h1h1g1i1h371g1g1g1g0a1o1g1g1g1g1h181k181g1g0w0n081p181h1g2u1h1h16160w0b031h1i181h0w06011l180w04011o180w0a031g1g1k1g0w1a021h1h186w040l012u1g0w1w051g181n182u1h0w065w1e0w08091g1g1h181m1k18241g1g6w3m00011h1h4w00001g6w3m486w0n00011g1g");
    addLText(9, true, "Blank.");
    // Seventh level of category 9, at index 6; after its addLText the challenge set is complete.
    addLevelFromString(9, true, "0v2k38350w2c393e350w2l3g1q1q1q1h181h1o181i1g161g181p181h181k181g1g0r161g1g1g1g1k1g181m181h1h1h1616161g181h1i181h1h1g181h1l186w0106051g1g1n1g1g1n5w02041g1h181h1k0w1r0b1g1h1h1g1g1g2u1g1g371g1g0w050w02011g1h5w1p1w07091k181h181l1k18241g1g6w4300011h1h6w0500001g6w424s011g1g");
    addLText(9, true, "Blank.");
  }

  // from string
	private static void addLevelFromString(int catIs, bool isChal, string incoming){
		// Builds one level. It creates a LevelSetup with ScriptableObject.CreateInstance, the
		// Unity way to instantiate ScriptableObject types, passes the stored string through
		// LevelParsing.decompressIt, and hands the result to the level. It then appends the level
		// to the end of the chosen set's category list. It requires setLevels to have created the
		// lists and catIs to be between 0 and 15; otherwise the indexer throws.
		LevelSetup level = ScriptableObject.CreateInstance<LevelSetup> ();
		// LevelSetup.addLevelFromString receives the result of decompressIt, not the literal
		// written in the calls above.
		incoming = LevelParsing.decompressIt (incoming);
		// Nothing here catches exceptions, so a throw from either call propagates out through
		// setLevels and the levels after this one are not added.
		level.addLevelFromString(incoming);
		// isChal picks the target set directly and does not consult isChallenge, so filling works
		// the same whatever the flag's current value.
		if( isChal ) {
			// Appending keeps call order: the nth call for a category produces index n-1 in that
			// category.
			levelSetupList_challenge[catIs].Add (level);
		} else {
			// Basic-set branch, reached by the calls in setBasicLevels, which all pass false.
			levelSetupList[catIs].Add (level);
		}
	}
  // from string
	private static void addLText(int catIs, bool isChal, string incoming) {
		// Sets the learned text on the most recently appended level of the given category and set,
		// so it must come after the matching addLevelFromString call. If that category list is
		// still empty, Count-1 is -1 and the indexer throws ArgumentOutOfRangeException. Two calls
		// in a row for the same category both go to the same level through setLearnedText.
		if( isChal ) {
			// Example: after the first two challenge levels of category 0 have been added, Count
			// is 2, so the text goes to index 1.
			levelSetupList_challenge[catIs][levelSetupList_challenge[catIs].Count-1].setLearnedText( incoming );
		} else {
			// Same Count-1 lookup in the basic set; isChal selects the set here just as it does in
			// addLevelFromString.
			levelSetupList[catIs][levelSetupList[catIs].Count-1].setLearnedText( incoming );
		}
	}
	
	/// <summary>
	/// Adds the basic levels with the same level-then-text pairing as setChallengeLevels, for
	/// categories 0 to 6 only. Counts: category 0 gets 5 levels, categories 1 and 2 get 7 each, and
	/// categories 3, 4, 5 and 6 get 9 each, for 55 in all.
	/// </summary>
	private static void setBasicLevels(){
		// Index 0 of basic category 0. setBasicLevels runs before setChallengeLevels, but the sets
		// are separate lists, so this shifts no challenge index.
		addLevelFromString (0, false, "0p3f3e0w3k38350w3d3f3m351q1q1q1h181k1g181g181n181h181p4w07001n0w07051h1h181h181l0w08031k181h1h2w051w0d0a1g1k1g1g1h1h1g1g1g1i1g2w0f6w050t3w1k001n0w086w032d021l1o18");
		addLText (0, false, "As a Star-of-Wisdom, I know a lot about protons, science, and life. I am also skilled at hiding from you.");

		addLevelFromString (0, false, "0m2g3i3f3k3f3e3j1q1q1q1h181j1n181g181h1i181h181k0w08021l181o1w042w0c0b1i1g1g1g1h1h1h1h1g1g1o1g2w0g0w11061h1g181m181h180w062w0d0w0c2w07001g0w082w12031k1g1g1g6w051j6w032h3w37021l1m18");
		// Same learned text as the second challenge level in category 0, stored on a different
		// LevelSetup object.
		addLText (0, false, "Like charges repel - so it's hard for protons to hang out together. Seems lonely, but hey, they stay positive.");

		// Index 2 of basic category 0, so LevelSetupList()[0][2] returns it only while isChallenge
		// is false.
		addLevelFromString (0, false, "0v2k35313d3n3f3i3b1q1r2g2l3j380w213c3c0w3k383i35350w3j3n393k333835083j0a3k3f0w3f3g353e0w0m0p350w37313k351q1q1h181j1n182u1h1g181p181h2u1h1h1h1h1g0w0b0v1k181i1g1g1g1g1h1o1h1h1h1h1g1h1h1h1h161616161h181o181g181h1j181h0w0g001g5w080c1o1g181l182u1g1g1g65481g1g1w1a3w0p0w231w27001k1w0t041h181m181g1w2w03181l1n18");
		addLText (0, false, "Tired of being pushed away? Well, then you may like the attractive powers of Hydrogen...");
		
		addLevelFromString (0, false, "0n213k3k3i31333k393f3e1q1q1q1h181j1n181g1g1g1g1h1g3w03061g1h181k181g1g0w07031p1g2u1h0w0k6w010g2w0o001k3w0703181h1i183w0g2w0502181l182w070b1g1h2u1g1g1h1g1g1h1616164w0g021g1p1g1w0g001g5w285w0m001i3w0904181o181h1g1w0r021l1m18");
		addLText (0, false, "Ah, Hydrogen. The proton may repel you, but the electron overcomes this and pulls you in.");
		
		// Fifth and last basic category-0 level, at index 4.
		addLevelFromString (0, false, "0v253c35333k3i3f3e0w273l3e1q1r2n313e3k0w3k3f0w32350w313e0w313k3f3d061v0a213c3c0w390w0l06313b353j0w393j1w0o01353c3w1k0p1e1q1q1h181l1n181g1g161g1g1g1h2u1g1o1g1h181m181g1i161w0e0m181h1h181616161g1g1g1g1k1g1g1h181n181g181p181h6w020703391g181o0w0g091h1h181g1g1g65481g1g2w1t0c2u1o1g1h1g181l181h181l1n18");
		addLText (0, false, "A Scanning Tunneling Microscope: a tiny, tiny electron-injecting machine. Also, very expensive... please don't touch.");
		
		
		// Basic category 1 begins; seven levels, indices 0 to 6.
		addLevelFromString (1, false, "0o2d3f3c35333l3c351q1q1q1h181l1m181g181m18161g1g1g1g0w0d0b181g1g2u1g2u1g1g161g1g1i3w0f6w040s0w0c041h181h1g186w0108041g1k1g181n0w0k081m181g181o181o1g1g1w24013c1g0w06021m1l18");
		addLText (1, false, "Hydrogen atoms attract when they're far apart, but repel if they get too close.");
		
		// Index 1 of basic category 1; the following addLText sets its text while Count is 2.
		addLevelFromString (1, false, "0v293e0w3d3p0w2n313p1q1r2j3f3d350w3g3i3f3k3f3e3j0w3n3f3e173k0w3d3f0v3m350a3l3e3c353j3j0w3p3f3l0w323f3e340w3n393k380w3k38353d1e0w0a2k0l38350w3j3339353e3k393639330w3k353i3d0w363f3i0w0u02393j0w0w020i123c313q3p121e1q1q1h181n1k181g1g1g1h1g0w03021h1h1g0w0507181k181g181l181k1w045w0c041m1g1g1m1g4w0r061g1g1g65481g1g1w1d011i1g2w0w053c1g1h1g1g1g1w0g001g0w0g021p1h18");
		addLText (1, false, "With one electron, your molecule is positive. With two, it's neutral. With three...");
		
		addLevelFromString (1, false, "0p27313k353j1q1q1q1h181i1m182t1h181o181g181h1i181h181k6w06080c1r1h1h1h1h1g3c1g181h1k181h1w0a0o1g1g1g1h3t1g181l181i1g1h1h1h3s1g1g1g1g1d1h1g181n180w04001m0w1w031l181t1h1w170w08021l1h180w07011n1g0w0a041h181m1j18");
		addLText (1, false, "Molecules aren't permanent, there are many ways to break them apart. Like electrons, for instance.");
		
		// Index 3 of basic category 1, the middle of its seven levels.
		addLevelFromString (1, false, "0v2338313f3j1q1r2k38393e373j0w33313e0w37353k0w310w32393k0w3j3k3i310h3e37350w0a3n38353e0w3p3f3l0w38313m350w0s0v3c3f3k0w3f360w0a3d3f3c35333l3c353j0w313i3f3l3e341q1q1h181h1i181g03181k181h3w080h1h1k181h1h1h1g1g1i1g1g1g65481g181n181w0e0w06041l1g181l180w0b081h1g1g1g1h1g181p180w0b0j3r1g1g1g2r1g181h1n18391g181m181o1o1g181n4w0a041g181o18392w0k081g1o1o1o1o1g1g1g1g0w0e021n181o1w09001o0w040w0d061k181o1g181h1g0w3q021j1l18");
		addLText (1, false, "Molecules interact with each other - pushing and pulling, making the world frightfully complex. ...frightfully.");
		
		addLevelFromString (1, false, "0v333f3d350w3k3f37353k38353i1q1r2m313e0w34353i0w2n31313c3j0w0a263f0p3i33353j0w2g3l3c3c0w3e353l3k3i313c0w0a3d3f3c35333l3c0w0n5w1n0m1e1q1q1h181h1o181g181h1l181h1h1g181h1j181i1g1h1w083w0f051k182u181l181w07041h1h1g1p180w0u001g0w0t6w00086w050v3w1k0c1616161g181h1i181h1h1k65484w0a03181l1k18");
		addLText (1, false, "Intermolecular forces like these are what keeps liquids stuck together, and geckos attached to walls.");
		
		// Index 5 of basic category 1, with one more level to follow.
		addLevelFromString (1, false, "0q223l3e33381q1q1q1h181h1p181g181m181h181h1g181g1l1g181k4w0a061g1g1g1p1g181l0w0d021m181g2w0b041k182u1g1h1w0d0w0n061k181p1p1p1p1h1w0d0w160w020w1905161g1g1h1h1h2w0r011g1g1w0m03161g1i1h0w0g001p2w0i011p1g1w0g2w11012u1p2w1h1w39011m181w07001p1w04041h181l1o18");
		addLText (1, false, "The Van der Waals Force is a tiny bit of attraction between neutral objects.");
		
		addLevelFromString (1, false, "0v2n35313b0w213k3k3i31333k393f3e1q1q1q1h181h1o181g1g1g1p1p1g181l180b1p1p1g1g1g1h1h1g1g1g1g2u1w0f0g2u1g1g1g1g1h181h1p181g1g1g1a1a1a1g0w0e0w0605161g1g1h1h1g0w11031h1g18162w0b0f181k181l1g181m18161g1i1h1h1g1g1g0w14031g1g1g1g0w0601161g6w001w021g2u1g0w333w2j011h1g6w053j03181l1k18");
		addLText (1, false, "Van der Waals forces are much weaker than your run-of-the-mill electrical attraction.");
		
		// Basic category 2 begins; seven levels, indices 0 to 6.
		addLevelFromString (2, false, "0v2c313j353i3j111q1r2k38350w3d3f3i350w353e353i373p0w313e0w353c35330b3k3i3f3e0w38313j1c0w0a3k0w110o363l3i3k38353i0w3f3l3k0w393k0w3c393m353j0w363i3f3d3w0u093e3l333c353l3j0w3f361w1v0i313k3f3d1q1q1h181l1m181g1g1g161g181n180w0c0c181g1i1g161g1g1g1g371g1g1g2w0f6w000r061h1g181g181m182w0k0w1c012u1g6w000w091g65481g1g2u1g2u1g1g2w0s051g1l1g181k186w000v03181h1h180w0n011m18");
		addLText (2, false, "(Ultra!) Violet light give you a burst of energy, which moves your electron up to the second ring.");
		
		addLevelFromString (2, false, "0v2l3g0w310w233i35353b1q1q1q1h181i1n181g181l181h1h1h1h1j1j1j1h181k6w040e031g181p181w0q001g0w0n091i1g1g1g371g1h19191h0w1b011g181w024w0b041g1g1h1h1g0w02061g1g1h1e1e1h1h0w2905371j1h1h1g1h0w2n001e2w0f001g0w0p0w0f0w06081g1h1a1a1h1h1h1h1g0w090w21021m181a3w0e011l1g0w0b02371g1g1w0m0b1h1h1g181h1j181h181j1n18");
		addLText (2, false, "The further out the electron is, the bigger your atom is. But you also risk losing your electron.");
		
		// Index 2 of basic category 2.
		addLevelFromString (2, false, "0p293f3e393q313k393f3e1q1r2k38350w3d353k353i0w3f3e0w3k0w0c0v3i3937383k0w0a3j383f3n3j0w3p3f3l3i0w353c35333k3i3f3e173j0w0a353e0v353i373p0w3c353m353c3j1e1q1q1h181h1p181g1g1g1g1h181h1j181g65481g4w090k181n181h1h2u1h181m181g1l1g371g181k181h1g1h1w0d07181l18371g1g1h1o3w0c021o181h2w1o0w0l03161g1g1h0w0f6w000a091h1h181g1g1g161g1i1h0w2b041o1g2u1h1g1w0d051g1h181l1l18");
		addLText (2, false, "Atoms can be affected by lasers, but what about molecules?");
		
		addLevelFromString (2, false, "0q2c313j353p0w2d3f3c35333l3c351q1q1q1h181h1o181g181k181j3w04041g1g1g1h1h3w0a2w0k041g1g1g1h1h3w0a091p1o1g1g1j1g1g1i1g1h4w0g6w000w0c3s1g1g1g1d1h1h1h1g1g1g1h1h3w0c081g1g1g1h1g181n181h1w080w09031h1l181h0w060a1k18371g1g1l1g1g371g1g0w0w0w0g3w0n0c1g1g3c1g181h1h181h181l1k18");
		addLText (2, false, "Every jump an electron makes between rings is connected to a color. We've seen ultra- violet... how about orange?");
		
		// Index 4 of basic category 2; two more levels follow in this category.
		addLevelFromString (2, false, "0v2f3i313e37350w3p3f3l0w273c31341q1q1q1h181h1o181g1g1g1g161g181k182w04031h1h1g1g6w0b0f011g384w0l6w0d0w061h1h1g1g1g1h3s1w26011d1h1w05001h1w0f0e1g181l181h1h1g2u2u2u1g1h1j371j6w000f031n2u1g1h6w070v021g1l1g0w0j011i1g0w260w17001k6w021w03181l1k18");
		addLText (2, false, "Dude, I can see my house from here -- Orange Light can excite your atom to a higher level.");
		
		addLevelFromString (2, false, "0u2k38313k173j0w313e0w3f3i34353i1q1q1q1h181j1n181g181h1i181h181k0w08041p182u1g1g2w0a071g371g1j1g1g1g1j0w034w0g2w0c011l1j0w0g002u3w111w0g04381g1j1g2u3w1i05161616161j1g1w0k0w0p4w1101161j1w2m5w0f081i1g161g371g181m185w0t021g181o0w0b021l1m18");
		addLText (2, false, "When you're firing lasers, order matters. The colors aren't interchangeable.");
		
		// Index 6, the last of basic category 2.
		addLevelFromString (2, false, "0v2c313j353i0w2d393e353j1q1q1q1h181i1h181r1h181h1j181g181l1837371g0n181k181j1j1h1h1h1g1i1g181h1i181h1h1h1g181h1k181h0w0t0d1t1j1j1g1g1g1g37371g1g1g1h180w0s0w1e4w091w1m001h1w0i001g0w0w001j1w1u0w06011j1j1w0m00380w091w0g001p0w1p0d1g1g1k1g1g3838381g1g1h1h1h1g0w0o6w0012051g1h181j1n18");
		addLText (2, false, "Lasers are blunt objects, hitting every atom and molecule in a level. Not generally how we think of lasers, eh?");
		
		// Basic category 3 is the first basic category with nine levels, indices 0 to 8.
		addLevelFromString (3, false, "0n26393i353j3934351q1r2k3f3l3338393e370w3j3f3d353k2w090v383f3k0w3n393c3c0a3j3g3535340w3l3g0w3p3f3l3i0w313k3f3d1e1q1q1h180b1h1o186549181h1l181h1h1g6w0606071m1865481g181n186w010p051l1g181h1j181w0f061k181h181h1i181w08001e0w00011a1a1w093w0o0w0e001e0w0f051g1g1i1g1h1h1w0m0w0f001e0w0g2w1j021l1k18");
		addLText (3, false, "Hotter Atoms zoom along much faster.");
		
		addLevelFromString (3, false, "0b2h3l39333b3c3p1c0w2h2l391w080l1q1q1q1h181h1o186549181l181h1h1h1g181m181h1h6w000d041i1g181k186w020f2w0t001g1w1a0w090b1a1a1a1h1h1g1l1g1g1g1g1h6w000e1w0b011p183w0q6w020b031a181h1l0w2v6w040603181l1k18");
		addLText (3, false, "All objects have thermal energy, with their molecules are bouncing around, hitting each other.");
		
		// Index 2 of basic category 3.
		addLevelFromString (3, false, "0q2835313k0w22313j38353i1q1q1q1h181h1o181g181h1l181h1h1g4w060d1g2u1g1g1k1g1g1g1g1h181n181g0w03091h1h1h1m181k181h1h1g0w0c08161g1i1o1m1m1m1m1h2w0d6w020q021p181h0w0u6w052b0165492w2j03181l1k18");
		addLText (3, false, "Heating up atoms can allow them to overcome certain energy barriers... like getting this star.");
		
		addLevelFromString (3, false, "0v24353d3f3e1q1r2134340w310w32393k0w3f360w3835313k1c0w313e340a3p3f0v3l3i0w3d3f3c35333l3c350w3n393c3c0w32350a35313j39353i0w3k3f0w323i0t35313b0w313g313i3k1e1q1q1h181h1o181g65491h1h1h65491g1h1h1h1g4w0b021h1h1g1w0m0w0k001g1w0l021i65491w0b091h1h1g1g1g65491g1g1g1w0k3w0a0w0j04181m181h1h0w06021l181h4w05081h1h3r1g181k182r1h2w0k021j1j1j0w08011k184w0t0w096w020d00651w2p041h1g1l1p1g1w2a011g1j1w1c6w0211011h1l2w2k041n1865481g1w3703181j1m18");
		addLText (3, false, "Not only do hot things move faster, if there's more than one atom, molecules can vibrate and spin.");
		
		// Index 4 of basic category 3, the middle of its nine levels.
		addLevelFromString (3, false, "0v2835313k0w393j0w2f3e1q1r2q313g0w3p3f3l3i0w353c35333k3i3f3e0w3n390u3k380w310w3c313j353i1c0w0a313e340w3j3g393e3e393e370w313g313i3k1w1q0f353m353e0w35313j39353i1e1r29360w0w22020w3j3n2w12023i3f3l0w1i01393e0w230a33393i333c351c0w0a3k380w3h06353o3k3i310w381w3s0i353e353i373p0w33313e0w0a323i35313b0w3p1w43083d3f3c35333l3c350w2w370c1q1q1h181j1l181g1g1g1h1g1g0w040g1h1h1h1g181k181h1g1i1g1h1g6548371g2w0h092u1g2u1g1h1616161h1g1w13022t1h3s1w13071d1g181h1m181h1g4w05071l181p1g181p181h0w1l061g1g1g1k1g181h0w0p0w026w00120w0s053t1h181k1j18");
		addLText (3, false, "When you set molecules spinning, you're adding heat energy to them.");
		
		addLevelFromString (3, false, "08243f3l323c350w2k3i2w070v1q1r2n38353e0w393k0w38313j0w3k3n3f0w353c35333k3i3f3e3j1c0w0a310w05383p343i3f370w11053d3f3c35333l0w1o0v393j0w3i35313c3c3p0w0a38313i340w3k3f0w3835313k0w313g313i3k1e1q1q0b1h181j1m181g181m181h1h1g4w050h1k181o1g1h1h1g1g1g1g1i1g1g1h1h1g65481w0j6w010v0w1b003r1w1b012r1h1w05021h1r1g1w0h051h1g181h1l180w06061g1g1g1p1g181h0w0e081h1g1g1g1g1l1g181h3w0b0f3c1g181h1i181h181p181t1h181k1j18");
		addLText (3, false, "Don't worry when an atom leaves you for another molecule. It's the circle of life in chemistry.");
		
		addLevelFromString (3, false, "0q28393434353e0w2j3k313i1q1r2k38350w3j3k313i0w393j0w38392w0o08323538393e340w3k380w0i0v323f3o1e0a2d313b350w381i0w3k3f0w3l3e3c3f333b0w393k1e1q1q1h181h1o07181g1g1g1g1h1g181w020f1h1g65481g1g1h1g1g1g1g1p1g181l180w0g001g6w020s031g1k1g1h2w0m2w0l021h1g1g2w0r0w162w090b1h1g645g1g1g1h181n181g1g0w0o021h1g1g0w05061g1g3a3a1g1g1h2w0b023r1g1g1w0h5w1g092r1h391g181h1k181h1h4w0703181l1k18");
		addLText (3, false, "You know, you could have beaten that level without having to avoid any electrons...");
		
		addLevelFromString (3, false, "0k293k0w3k313b353j0w3k3n3f1q1r2j3f3d353k393d0w0e0v3p3f3l0w3e3535340w3k3f0a2d313b350w3d3f3i350w3k38313e0w3f3e350w2d0a3f3c35333l3c351e0a293e0w0l09393j0w33313j351c0w2k0w250r1q1h181h1p181g181h1i181h181k181g1g1m1g1g1g1n1g1g1g1m1g1g2w0g6w000p6w0908081g1g1l1g181m1865486w0719051p18645g645g6w030l021n1k18");
		addLText (3, false, "Scientists at CASTL are working on chemistry at the single molecule scale. Just like you.");
		
		// Index 8, the last of basic category 3.
		addLevelFromString (3, false, "0v3n383933380w36393i3j3k1v1q1r2k3n3f0w2j3k313i1d223c3f333b353i3j1v0v0a2p3f3l173c3c0w3e3535340w3k3f0w37353k0w3i39340w3f360w323f3k381c020a313e0w0n0938350w3j3k313i0w3n390w1a0a32350w323538393e340a3k0w0n0v3c313j3k0w3f3e351e1q1q1h181h1o181g181h1l181h1h1g1g371g1g1g1g1o1g001g3w04021h1h1g5w0o071j1j1j1j1g181p181w14041j645g645g0w0d041l18645c642w01001h0w1q6w02115w1k0d65481g1l1g1p1g181m18371g1h1h0w0m011j184w080w3d03181l1k18");
		addLText (3, false, "Hydrogen is fun, but there's plenty more elements where that came from!");
		
		// Basic category 4 begins; nine levels, indices 0 to 8.
		addLevelFromString (4, false, "0v2f380w2d3p1q1r213e0w2f3o3p37353e0w213k3f3d110a23313e0w3p3f3l0w320v3f3e340w3n393k380w393k1v1q1q1h181h1o181g181m182u1g181l182u1g1h1h081g181h1i182u1g2u1h1w09011j182w0i001g1w0m091l18634h1g181k181h1h3w0f021h1h186w040a02645s1g3w16061h1h1h1h16161h4w16001l2w0f2w1i0a1g1k1g1g65481g1g1g1g1h0w122w0i02181p181w1e061g231h181l1k18");
		addLText (4, false, "Combine one oxygen and one hydrogen, and you get OH, the Hydroxyl Radical.");
		
		addLevelFromString (4, false, "0v3k3l37323f313k1q1q1q1h181h1o181g181h1l181h1h1g181h1j182u1g1h1h1g001g6w0103031h1g1g1g6w010d1w0p031h1g1g1g1w0h011j1g5w0302181k180w1t011g1j6w000g021g1g2u0w26051l1g1j181o185w0t041g1h181h1k2w0d03634h1g1g0w0e0l1h1h1g161g1h1h1g181n18645s1g1h645g1h1p161p1h0w0f061p181h181k1i18");
		addLText (4, false, "The OH molecule is bound fairly tightly... but OH- binds even tighter.");
		
		addLevelFromString (4, false, "0v2d313b350w2n313p1q1r213c3c3f3n35340w2d3f3c35333l3c353j1e1e1e0a2f0p280w313e340w2f281d1q1q1h181h1o181g181k181h1g181p181h0w051w0a011g1h0w06031g1g1g1h6w000f031g1g1g1h1w036w090g0a391g634g1g1g1j1g1g1j1g0w08011j1g0w186w081406181n181g1g1h1g0w0q031g1m1g1h0w0u031n181h1g1w0d0w03071h1g1k1g1g65481g0w0a001g1w0303645g1g1h6w051103181l1k18");
		addLText (4, false, "OH and OH- are the only allowed ions. OH+ and OH-- are right out.");
	
		// Index 3 of basic category 4; its addLText passes false and category 4, matching this
		// call.
		addLevelFromString (4, false, "0v2g3f3j3j3932393c393k39353j1q1r2f281d0w393j0w313e0w353m353e0w2j3k0d3i3f3e37353i0a323f3e340w3k380w0n0v2f281e0a2f281b0w3n3f3e173k0w38313g3g353e1e1q1q1h181h1o181g181h1l0a181h1h1g1g1k1g181h1i180w094w0g07181k181h1h1h1g1h0w030a1g1g1g1h1h1g1g634g1g1g3w0n041g1g231g1h4w0a07645s1g1g1g1h1g1g0w0400180w0i071g181m181h1h1g180w0202231g1g2w16031g65481g6w032r03181l1k18");
		addLText (4, false, "OH- is called Hydroxide, and is an important (and basic) part of chemistry.");

		addLevelFromString (4, false, "0v2f3o3p37353e0w2d3f3c35333l3c351q1q1q1h181h1o181g1g1h1g181h1i181h021h1g1l0w090d1k18645o1g181m181h1h1g1g1h1g4w0o1w09021p181h0w072w0l021g1g1h0w0a031g634h1g1w07021h1g1g6w000b001g3w0q001h1w0i6w001h04181h1l181h6w050603181l1k18");
		addLText (4, false, "O2, the oxygen molecule, how grand you are to animal life on earth.");
		
		addLevelFromString (4, false, "0v22350w3k38350w2f1q1r2f1i0w33313e0w363f3i3d0w3d313e3p0w393f3e3j1e070a2f1i1b1c0w3f1i1w03011d1c0w080v1d1d1e1e1e0a213c3c0w313c3c3f3n35341e1q1q1h181h1o181g181h1l181h1h071g65481g181h1j180w090m181h1i18634g1g1g1h1h1g1g1g1g2u1g2u2u1g2u1g181l1w1402634c1g6w02140f1h181k181g1g1g1h1h1g181m18161h1g1w09011g1g0w0d031n18161g0w08081h1g231g1h1g1g231g1w0106161g1i1g1h1h1g0w0m001g5w0v0w07001g0w220w26011h18");
		addLText (4, false, "Oxygen molecules get weaker the more electrons you add.");
		
		addLevelFromString (4, false, "0l2338313i37250w2j3n313g1q1q1q1h181h1o18645k640w010e1g181h1i181h1h1g181h1j18231g1h0w08091l18634c634h1g181n182w0m061l181h181h1h181w0n3w0806231g1g1g1g1h1h0w1h0w0q041h23634f1g1w1r081h1h1g231g181h1h183w241w0r03181l1k18");
		addLText (4, false, "Oxygen molecules make up one fifth of the air around us.");
		
		addLevelFromString (4, false, "0s2n313k353i1q1q1q1h181h1o181g181h1l181h1h1g1g1g1g1m1g181k182w04061h1h391g181h1k0w07001g4w0u1w0d02653w1h0w08071n18634c1g181m180w1j6w000r2w21001m6w001u041m1h1h1h1h0w0t091j181h645g1h181l1k18");
		addLText (4, false, "Two H's plus one O leads to H2O, one of the most famous molecules out there.");
		
		// Index 8, the last of basic category 4.
		addLevelFromString (4, false, "0v2n313k353i0w2g3c3l3j1q1r2k38350w2m393f3c353k0w3c313j353i3j0a313i0v350w3k3l3e35340w3k3f0w280w313e340w281i1e1q1q1h181h1o181g181l181p021g1g1h1w07001h0w05071p18653w1g181k180w0b061g1g1g1h1h1h1g2w06091g1i1g1h1h1g1g1g1g1h4w180w09051h1g634h1g1g3w0g06181m181g181h1l2w225w060b1j1865481g1h1h1g1g1g1g371w020b181n181h1h1g181h1h181l1g0w1u03181l1k18");
		addLText (4, false, "The H2O+ ion still sticks together, but its not as strong as H2O.");
		
		// Basic category 5 receives nine levels, while the challenge set holds a single level in
		// category 5, so the Count of LevelSetupList()[5] is 9 or 1 depending on isChallenge.
		addLevelFromString (5, false, "0o2g3f3c313i0w2d3f3c35333l3c351q1r2f280w393j0w310w3g2w0n013d3f3w0n0v1c0a3n383933380w3d35313e3j0w3k38350w313k3f3d3j0a313i350w3e3f3k0w0s353h3l313c3c3p0w3338313i3735341e1q1q1h1i161g181h1j181h1h165w08081g181h1i18231g1g1h0w09021o181h0w05011k186w0005011g1g6w030f0w0e0w0f011g232w1c0265481g0w0d041p634h1g1g6w0313011h1g0w0l5w230b1m182u1g1h1h1g1g2u1g1g1h0w06071g634c1g181h1h180w1408181h1l181h181l1k18");
		addLText (5, false, "In a Hydroxyl Radical, the electrons spend a bit more time next to the Oxygen atom.");
		
		addLevelFromString (5, false, "0v2j38313g350w2l3g1q1r2k38350w2g3531333f333b1r2g3f3c313i0w3d3f3c350o333l3c353j0w313k3k3i31333k0a393e0w3g313i3k39333l3c0w0v0v3n313p3j1q1q1h181h1o1865481g181h1k181h1h1g1g1g1g2u2u1g1g1g634h1g02181l182w0g022u2u2u0w0g001p5w0f0p2u181k181g181m18634h1p1h1h1g1g634c2u2u2u2u1g181o181h0w0d3w0s3w0b001g1w1o02181p181w0n011g1g0w2l0w1o0a1p634h1g1g1g1h1h1g181n2w3k041k1816161h0w1n032323231g0w1m06161i1h181l1k18");
		addLText (5, false, "In OH, the 'O' is more negative, and the 'H' more positive. This sets up a dipole.");
		
		addLevelFromString (5, false, "0v263c393g3g35341q1r381i0w393j0w3e3f3e3g3f3c313i1e0a253133380w313k0p3f3d0w38313j0w3k38350a3j313d350w3338313i37351e1r2f281w1e02310w2g1w1d0d0w2d3f3c35333l3c351c0a2n38390w1n033d35313e2w1k030w3k3n3f2w250h3j0a313i350w3e3f3k0w353h3l313c3c3p0w3w290v341q1q1h181h1o181g181h1l181h1h1g65481g181h1h1865481g1h1h1g181m1805634c1g181n180w0o4w0v4w0607231g1h181k181g1g0w06021m181g0w0d001g0w0a1w03071p634h1g1g1h1h1g1w0i061p1g1h1g1g1g1h0w03071g1h1h1616161h1g6w000h062u2u1h1h1g1i1g1w0r051h1g1g1g1h1g1w0h03181l1k18");
		addLText (5, false, "Molecules that have positive ends and negative ends are called 'polar.'");
		
		addLevelFromString (5, false, "0v283p343i3f37353e0w223f3e341q1r281i2f0w393j0w3g3f3c313i1c0w3n38390v33380a3d313b353j0w3k38350w3d3f3c35333l3c353j0a3j3k39333b0w3k3f370v353k38353i0w3m353i3p0w3n353c3c1e1q1q1h181h1o181g181h1l181h1h1g2u0g1g181h1h182u1g1h1h1g181l181p1g1g1p1w070d1h1h1g181k181p634h1g1g634h1p1w0b0w0h0665481g181h1j180w094w1r0w1g01634h6w03111w1j001p6w0122072u1g634d1g181p183w2t001h0w3f05181m1816181l0w070d1h1h181g1g1g1i1g1g1h181i1j18");
		addLText (5, false, "H2O is a polar molecule, and this makes those molecules attract very strongly.");
		
		// Index 4 of basic category 5.
		addLevelFromString (5, false, "0v2g3f3c313i0w233f3f3i34393e313k351q1r293e0w281i2f1c0w3k38350a2f3o0o3p37353e0w393j0w3d3f3i350w3e3537313k393m350a213e341w0v050w283p343i3f3w11010a3d1w11032g3f3j391w110v1e1q1q1h181p181g1g1o1g1g1g1g1h1h1g181n181h1g1g2u1g1g1g1g1h1h1g1g07634h1p1g1g1g1g1h2w130c1p1g181h1i181h1h1g181h1l180w06001g0w0i02634h1g0w0r0w0c03181k181p4w0a001g0w083w18021g634d1w0b091h181h1h16161g181l181w280c1i161g1g1g65481g1g1h1g2u1g1w390j1h181h1g181g181m181h181h1g181g23634g231g1w3j021h1o18");
		addLText (5, false, "'Polar'... like the poles of a magnet.");
		
		addLevelFromString (5, false, "0c2d39333i3f3n313m353j1q1r2d6w000b0v0w313i350w310w3k3p3g350a3f360w3c3937383k0w3k38313k0w33313e0w313403340a28350w0c0v3k3f0w2g2f3c313i0w3d3f3c35333l3c353j1e1q1q1h181h1o181g1g1g1g1h1h091g181p181h1h1g634d1g2w0c041m181p1o1g0w0l031g1g1g1h5w0r082j2j1g181k1865481g0w0t011h1h2w0e021h1i186w0f090w1a001g3w2j3w0a041n18645c1g1w2b071h1l181h181l1k18");
		addLText (5, false, "'Microwaves' can wiggle and heat up polar molecules. Nonpolar molecules are unaffected.");
		
		addLevelFromString (5, false, "0v2j38313b350w393k0w2l3g1q1r2e3f3e2g3f3c313i0w3d3f3c35333l3c353j0a0v313i353e173k0w31363635333k35340w323p0a2d39333i3f3n313m353j1e1q1q0s1h181h1o181g181h1l181h1h1g1g634d1g1g2j1g181m182j1g1g1h1h1g4w0m0665481g181h1j180w0w4w0g031g1g1g1h0w14031g181k180w0k5w0d011g2j6w031k071p1p1g1g1g645c640w01081g1g1g1g1p1g1g1h1h3w1v03181l1k18");
		addLText (5, false, "Your microwave oven indeed uses microwave light to heat your food.");
		
		addLevelFromString (5, false, "0i2g3f3c313i0w2m3f3i3k353o1q1r213c3c0w3g2w0h0v3d3f3c35333l3c353j1c0w35381v0a1e1e1e363f3i0w3e3f3n1e1e1e1q1q1h180e1h1o182j2j2j1h1g181h1h181h1h2j1w0a0a1g1g634h1g181l18634h1g6w000h011p1g1w0j031k181p1h2w1300630w0w0w0c001g1w19001g3w14041p1g181n180w0h3w0d001g0w1i0k634h1g181m181h1h1g1g1g1h1g181o18634h1p1g1h2w09001p1w0q011k180w0q0465481g1l1g3w3r0w420a1j18645o645o1h181l1k18");
		addLText (5, false, "Microwaves have much lower energy than the Ultraviolet or Orange lasers.");
		
		// Index 8, the last of basic category 5.
		addLevelFromString (5, false, "0g2j3k313p0w233f3f3c1q1q1q1g1g231g1g6w04030a1g1j181h1l1823231j1g1g0w0b0l1g181m182j1g1j1g1g1j1g634h231g1j2j1g181n181j1w0e071g1l1g1j1g181o183w0c1w1a081g1g2j1g181k181j235w1r001g3w0l011g1j0w1f012j1g2w073w04012j1j0w0h0w0u3w1f0w08011g1j1w0g0w2d053s1g1g1g1g1d1w215w3o021i1g1j0w0r1w4j041g1g1g231g5w030w0u041h181h1n18");
		addLText (5, false, "Light is an electromagnetic wave, and those electric forces are what makes these dipoles shake.");
		
		// Basic category 6 receives nine levels, each followed by the literal learned text
		// "Blank."; categories 7 to 15 of the basic set stay empty.
		addLevelFromString (6, false, "0n2d3f3m393e370w2d39333i3f3j333f3g351q1r2j33313e3e1w0k052k3l3e3e353c1w09002d6w000u0v3j0a313i350w3l3j35340w3k3f0w3d313g0w3f3l3k0w3j3l3i363133353j1e1e041e0a37393m1w1i1w0m0c353c35333k3i3f3e3j0w313c3f0w350v3k38350w3n313p1e1q1q1h181j1n181g181o181k1g1g1g1g1h1h1h1h1g645g1g08181k181h1g181l181h1w0f02181m180w044w0c071g1g65481g1g1g1h0w08021o1h1g2w1f2w0v031g1g1h1h6w020e5w1e2w0r1w0c0w2h2w072w040w0g6w013206181l1l18241g1g6w5f0021022w00001g6w2t61011g1g");
		addLText (6, false, "Blank.");
		
		addLevelFromString (6, false, "0v2h3l31340w223f3o1q1q1q1h181j1n182u1g181h1g182u1h181k181g1o1h1h1h071h1g1h1h1h1h1o1g2w0g1w04001k1w04001g6w0b0408181h1i18161i1h1h1h6w0c0t6w011h6w072m002u5w3i051l1m18241g1g6w44001w7s6w0000001g6w444q011g1g");
		addLText (6, false, "Blank.");
		
		addLevelFromString (6, false, "0v273i313g380w2k38353f3i3p1q1r2k38350w373i35353e0w3c393e350w393j0w03310a373i1w11033f360w3k0w0s0f333l3i3i353e3k0a3k383i3f3l37380w1w0j0o2j2k2d1q1q1h181h1o181g181h1i181h181k181g1k1g65481g0w0803371g371g2w0g6w000p5w0803161h1h1g0w0q021l181g0w056w0c0e07181h1h181h1h1h160w186w020a0h1g1m1g181m181m1g2u1h1h1g1h181h1m181i0w24041h18241g1g6w6200011h1h6w0200001g6w266o011g1g");
		addLText (6, false, "Blank.");
		
		addLevelFromString (6, false, "0t283f3n0w273i313g3839331q1r2c3f3f3b3j0w3c393b350w3k38350w373i0w0n0v0a393j0w37353k3k393e370w393e0w3p3f3l3i0w3n313p1e1e1e1q1q1h181j1m0b181g181h1k181h1h1h1g181k3w06011m185w0d0b1o1h1g1g1g1g65481g1g1h1h0w0v001h4w176w03071w0c021g1g1g0w0v0k1i1g1k1g1g1g37181l181g1g1g1h181n1j18241g1g6w4o000w5o5w00001g6w3i5c011g1g");
		addLText (6, false, "Blank.");
		
		// Index 4 of basic category 6.
		addLevelFromString (6, false, "0j293d3g353e34393e371q1q1q1h181h1o18645c640w01091g181m181h1g181k181h0w05081p181h1g1o1g1p1g1h4w0b3w0m031g1g1g1k2w0a0a181n181g181h1l181h1h1g6w03060f181h1p181g1g1g2j181o183838371g1h4w0t06181l1k18241g1g6w4n00011h1h6w0500001g6w3e5g011g1g");
		addLText (6, false, "Blank.");
		
		addLevelFromString (6, false, "0v2j333f3f3k1q1q1q1h181l1k181g1g1g1g1h1h1h2u1g1g1g1h181m181g181h1i0e182u1h1h1h1h1g1g1k1g181h1g181h1w0b1w0l031h181k182w0u0d161i1h1h1h1g181n181o1g1o1g1o1w0m012u1g0w1605181h181p181g0w0m1w07032u1g181l0w08051k1g18241g1g6w5b00110j6w0100001g6w2t61011g1g");
		addLText (6, false, "Blank.");
		
		addLevelFromString (6, false, "08243f3l323c350w2k3i2w070e1q1q1q1h181l1l181g181l181h1h1h4w06041p1g181k181w0e0g1g1p1g1g1g1h181i1g181g181h1g182u1g0w0d091h1h1g1g2u1g181h1h181w110w1n001k1w1d091616161h1h1h1g181o180w1402161g1g1w161w130a161g1i1h181l1k18241g1g6w2s000w3n0w00021g1g1g6w00086w5800011g1g");
		addLText (6, false, "Blank.");
		
		addLevelFromString (6, false, "0v223i3f3b353e0w243i35313d3j1q1r213e0w2j2k2d0w33313e0w37393m350w3p0v3f3l0a353e3f3l37380w353c35333k3i3f3e3j0w3k3f0w32350a3e353l3k3i310b3c1e0w293k0w3n3f3e173k0w5w1h0v0w3d3f3i351e1q1q1h181h1o181g181h1h181h181l181g1o1g181p182t1h181k02181g1g3w050a1k1g1g1g1g645g1h1h1h1g3w0h05181n181h1h1h1w0c061l181g1g1g1g3t2w0808181h1g181r1h181m180w09011i182w1q09181h1h1865481h181h1h0w0b0f1l181h181h1k181t1h181l1n18241g1g6w1m00041h1h1h1h1g6w1m236w1c000w3o001g6w1c1o6w1e00011g1g");
		addLText (6, false, "Blank.");
		
		// Ninth and final basic level in category 6, at index 8. Once its text is set,
		// setBasicLevels returns and setLevels moves on to the challenge set.
		addLevelFromString (6, false, "0n2j3k3531343p0w28313e341q1r2n353c3g1c0w3k38393j0w0w020v3e3f3k0a310w373f3f340w3g3c3133350w3k3f0w32351e1e1e1q1q1h181j1o180a1g1g1g1g161g1g1g1h1g1g0w040i1h1h1h1g1g1g1k1g161g1i1g1h1g1g65481g1g0w0j071g181k18161g1g1g2w08051h1h1h1g1h180w0a001g0w0g001h0w07011h1k2w0j0d181n181o1g181l181h181i1g181g6w000l0b1h1j182u1h181l1k18241g1g6w4o000w6f6w0300001g6w3e5g011g1g");
		addLText (6, false, "Blank.");
	}
}
