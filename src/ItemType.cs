/// <summary>
/// Five item kinds whose numbers 0 to 4 match itemdatas and the save's itemNum slots.
/// </summary>
public enum ItemType
{
    Hongyao,
    Lanyao,
    Gongji,
    Fangyu,
    Jiasu
}
