/// <summary>
/// The kind of a molecule by its H, O and He counts. NONE comes first so it is the default, and
/// Nucleus.myMoleculeType returns it for every nucleus but the first of its molecule.
/// </summary>
public enum MoleculeType {
	NONE,
	H,
	H2,
	O,
	O2,
	HO,
	H2O,
	He
}
