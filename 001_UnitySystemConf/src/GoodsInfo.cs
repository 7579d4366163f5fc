/// <summary>
/// Holds one item's ID and quantity, plus flags marking a hero or new hero.
/// </summary>
public class GoodsInfo
{
    public int proId;       //物品Id
    public int propNum;     //物品数量
    public bool isHero = false;
    public bool isNewHero = false;
}
