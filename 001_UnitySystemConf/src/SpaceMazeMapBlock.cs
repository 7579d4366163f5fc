/*
 * Holds one maze block as a single byte read from the packet; EnumSpaceMazeBlockCategory numbers
 * its categories from 0 for fog to 11, with eSMBTC_End at 12.
 */
#region Using System Libraries

#endregion

public class SpaceMazeMapBlock
{
    public enum EnumSpaceMazeBlockCategory
    {
        eSMBTC_Fog,                 //迷雾
        eSMBTC_Dug,                 //已挖掘
        eSMBTC_ExploredNormal,      //已探索未点亮的迷雾普通区格
        eSMBTC_ExploredTreasure,    //已探索未点亮的迷雾宝藏区格
        eSMBTC_ExploredMonster,     //已探索未点亮的迷雾怪物区格
        eSMBTC_ExploredMystery,     //已探索未点亮的迷雾神秘区格
        eSMBTC_ExploredFountain,    //已探索未点亮的迷雾生命之泉区格
        eSMBTC_LightedNormal,       //已点亮的普通区格
        eSMBTC_LightedTreasure,     //已点亮的宝藏区格
        eSMBTC_LightedMonster,      //已点亮的怪物区格
        eSMBTC_LightedMystery,      //已点亮的神秘区格
        eSMBTC_LightedFountain,     //已点亮的生命之泉区格

        eSMBTC_End,
    }

    public byte   m_ucValue;

    /// <summary>
    /// Reads rather than writes: it sets m_ucValue from the next byte.
    /// </summary>
    public void Serialize(Packet pack)
    {
        m_ucValue = pack.GetByte();
    }
}
