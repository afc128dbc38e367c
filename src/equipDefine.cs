public class equipDefine
{
    /// <summary>
    /// The name of each property, by prop_id.
    /// </summary>
    public static string[] prop_descrip_cn = { "生命", "攻击", "防御", "暴击", "闪避" };
}
