/*
 * Holds, as static fields, the integer code for each tile kind and the z depth for each drawing
 * layer, together with predicates that group codes into families: spikes, players, particles,
 * tokens, stm variants, filters, blockers and nanospheres. isItMolecule is the union of the
 * player, moving-particle and static-particle checks. The fields are plain statics rather than
 * constants, so every predicate compares against their current values.
 */
using UnityEngine;

public class eTileTypes : ScriptableObject {

	public static int wallTile = 1;
	public static int goalTile = 2;
	public static int spikeTile = 3;
	/// <summary>
	/// Each element follows a fixed order of player, static, moving: 4, 6, 8 for proton and 5, 7, 9
	/// for hydrogen. The oxygen codes repeat this pattern at 204 to 209.
	/// </summary>
	public static int proton_player = 4;
	public static int hydrogen_player = 5;
	public static int proton_static = 6;
	public static int hydrogen_static = 7;
	public static int proton = 8;
	public static int hydrogen = 9;
	public static int nano_small = 10;
	public static int nano_med = 11;
	public static int nano_large = 12;
	public static int blankTile = 0;
	public static int violetToken = 22;
	public static int orangeToken = 23;
	/// <summary>
	/// Directions run right, up, left, down as 30 to 33, and the muon set adds 100 (130 to 133).
	/// </summary>
	public static int stmRight = 30;
	public static int stmUp = 31;
	public static int stmLeft = 32;
	public static int stmDown = 33;
	public static int buttonTile = 51;
	public static int gateTile = 52;
	public static int spikeTile_T0 = 70;
	public static int spikeTile_T1 = 71;
	public static int spikeTile_T2 = 72;
	/// <summary>
	/// Single filters (80 to 83) and multiple filters (84 to 87) are ordered right, down, left, up,
	/// unlike the stm directions.
	/// </summary>
	public static int filter_SR = 80;
	public static int filter_SL = 82;
	public static int filter_SD = 81;
	public static int filter_SU = 83;
	public static int filter_MR = 84;
	public static int filter_ML = 86;
	public static int filter_MD = 85;
	public static int filter_MU = 87;
	public static int violetButton = 90;
	public static int stm_quantum = 101;
	public static int electronCoin = 102;
	public static int voToken = 121;
	public static int ovToken = 122;
	public static int microwaveToken = 127;
	public static int stmDown_muon = 133;
	public static int stmLeft_muon = 132;
	public static int stmUp_muon = 131;
	public static int stmRight_muon = 130;
	public static int stm_lvl0 = 190;
	public static int stm_lvl1 = 191;
	public static int stm_lvl2 = 192;
	public static int stm_lvl3 = 193;
	public static int oxygen_pos_player = 204;
	public static int oxygen_player = 205;
	public static int oxygen_pos_static = 206;
	public static int oxygen_static = 207;
	public static int oxygen_pos = 208;
	public static int oxygen = 209;
	/// <summary>
	/// Blocker codes step by 4 from 300 to 324; hintTile and hotTile follow at 328 and 329.
	/// </summary>
	public static int sblocker_h = 300;
	public static int sblocker_h2 = 304;
	public static int sblocker_o = 308;
	public static int sblocker_o2 = 312;
	public static int sblocker_oh = 316;
	public static int sblocker_h2o = 320;
	public static int sblocker_he = 324;
	public static int hintTile = 328;
	public static int hotTile = 329;
	/// <summary>
	/// With a camera looking along +z, lower z draws nearer: the floor at 9 is furthest back and
	/// stm_quantum at -5 is in front. Several layers share a depth, such as switches and filters at
	/// 5.
	/// </summary>
	public static float z_floor = 9;
	public static float z_wire = 8;
	public static float z_switches = 5;
	public static float z_walls = 6;
	public static float z_filter = 5;
	public static float z_gate_bottom = 6;
	public static float z_filter_beam = 3;
	public static float z_stm_gun = 2;
	public static float z_molecules = 0;
	public static float z_tokens = -1;
	public static float z_electrons_moving = -2;
	/// <summary>
	/// Gate bottom at 6 and gate top at -3 place the molecules and tokens between the two halves.
	/// </summary>
	public static float z_gate_top = -3;
	public static float z_nano = -4;
	public static float z_stm_quantum = -5;
	public static float z_flame = 7;

	public static bool isItSpike(int tileIs){
		// Matches all four spike codes: 3 and 70 to 72.
		return (tileIs == spikeTile || tileIs == spikeTile_T0 || tileIs == spikeTile_T1 || tileIs == spikeTile_T2);
	}

	public static bool isItPlayer(int tileIs){
		return (tileIs == hydrogen_player || tileIs == proton_player || tileIs == oxygen_pos_player || tileIs == oxygen_player);
	}

	public static bool isItMovingParticle(int tileIs){
		return (tileIs == hydrogen || tileIs == proton || tileIs == oxygen || tileIs == oxygen_pos);
	}

	public static bool isItStaticParticle(int tileIs){
		return (tileIs == hydrogen_static || tileIs == proton_static || tileIs == oxygen_static || tileIs == oxygen_pos_static);
	}

	public static bool isItMolecule(int tileIs){
		// Together these cover the twelve codes 4 to 9 and 204 to 209.
		return (isItPlayer(tileIs) || isItMovingParticle(tileIs) || isItStaticParticle(tileIs));
	}

	public static bool isItToken(int tileIs){
		// electronCoin (102) counts as a token alongside the coloured tokens.
		return (tileIs==violetToken || tileIs==orangeToken || tileIs==voToken || tileIs==ovToken || tileIs==microwaveToken || tileIs==electronCoin);
	}

	public static bool isItSTM(int tileIs){
		// Matches only the plain codes 30 to 33; the muon variants and stm_quantum are not
		// included.
		return (tileIs==stmDown || tileIs==stmLeft || tileIs==stmRight || tileIs==stmUp);
	}

	public static bool isItSTM_muon(int tileIs){
		return (tileIs==stmDown_muon || tileIs==stmLeft_muon || tileIs==stmRight_muon || tileIs==stmUp_muon);
	}

	public static bool isItSingleFilter(int tileIs){
		return (tileIs==filter_SD || tileIs==filter_SL || tileIs==filter_SR || tileIs==filter_SU);
	}

	public static bool isItMultipleFilter(int tileIs){
		return (tileIs==filter_MD || tileIs==filter_ML || tileIs==filter_MR || tileIs==filter_MU);
	}

	public static bool isItStarBlocker(int tileIs){
		// Matches all seven blocker codes, but not hintTile or hotTile.
		return (tileIs==sblocker_h ||tileIs==sblocker_h2 ||tileIs==sblocker_h2o ||tileIs==sblocker_he ||tileIs==sblocker_o ||tileIs==sblocker_o2 ||tileIs==sblocker_oh);
	}

	public static bool isItSTMControl(int tileIs){
		return (tileIs==stm_lvl0 ||tileIs==stm_lvl1 ||tileIs==stm_lvl2 ||tileIs==stm_lvl3);
	}

	public static bool isItNanosphere(int tileIs){
		return (tileIs==nano_small ||tileIs==nano_med ||tileIs==nano_large);
	}
}
