/// <summary>
/// Horizontal ad placements: centred, left or right; CENTER_HORIZONTAL is the default zero value.
/// </summary>
public enum AdHorizontalPosition
{
    CENTER_HORIZONTAL, 
    LEFT, 
    RIGHT, 
}
