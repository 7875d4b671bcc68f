/*
 * Inspector settings for one level position: prefab, stance, health, damage and drop.
 */
using UnityEngine;

public class LevelPositionData : MonoBehaviour
{
    /// <summary>
    /// Range bounds Inspector edits only, to 0 through 5.
    /// </summary>
    [Range(0,5)]
    public int prefabID;
    public enum PositionType
    {
        STANDING,STANDINGANGRY
    }
    public PositionType type;

    public int dropValue = 0;
    public float health = 10;
    public float damage = 5;

    public Bonus.BonusType dropType = Bonus.BonusType.NONE;
}
