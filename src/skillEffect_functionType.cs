/// <summary>
/// How a skill effect works: a direct hit or heal, a summoned role, or a buff on the target.
/// </summary>
public enum skillEffect_functionType
{
    sft_direct,
    sft_summon,
    sft_buff,
}
