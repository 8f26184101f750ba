/// <summary>
/// The two part groups the garage names its Rims and Bumpers by.
/// </summary>
public enum CarPartCategories { rims, bumpers }
