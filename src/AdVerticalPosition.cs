/// <summary>
/// Vertical placements: centred, top or bottom; CENTER_VERTICAL is the default zero value.
/// </summary>
public enum AdVerticalPosition
{
    CENTER_VERTICAL, 
    TOP, 
    BOTTOM, 
}
