/// <summary>
/// A row of the item table.
/// </summary>
public class itemData
{
    public int id;
    public string name;
    public string describe;
    public int layer_count;
    public int can_sale;
    public int price;
    public int quality;
    public string icon_atlas;
    public string icon_spriteName;
    public int using_type;
    public int condition_type;
    public float limit_param;
    public int is_can_use;
    public string reward;

    private rewardContent _reward_content;
    /// <summary>
    /// What using the item gives, parsed from reward on first read.
    /// </summary>
    public rewardContent RewardContent
    {
        get
        {
            if (_reward_content == null)
            {
                _reward_content = new rewardContent();
                _reward_content.init(reward ?? "{}");
            }
            return _reward_content;
        }
    }
}
