/// <summary>
/// Holds the bonus kinds; NONE is the only one defined.
/// </summary>
public class Bonus
{
    public enum BonusType
    {
        NONE
    }
}
