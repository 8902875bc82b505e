/// <summary>
/// How a BBLayoutLine spreads its words; a text record's "align" picks it.
/// </summary>
public enum BBTextAlignment {
    LEFT,
    CENTER,
    JUSTIFY
}
