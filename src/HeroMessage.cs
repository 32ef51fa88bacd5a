/// <summary>
/// Holds a hero's internal name, Chinese display name and price; ParameterManager.heroMessage lists
/// nine.
/// </summary>
public class HeroMessage
{
    public string heroName;
    public string heroNameCN;
    public int rmb;

    public HeroMessage(string heroName, string heroNameCN, int rmb)
    {
        this.heroName = heroName;
        this.heroNameCN = heroNameCN;
        this.rmb = rmb;
    }
}
