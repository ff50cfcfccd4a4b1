/// <summary>
/// Boss 角色（CharacterType.Boss）。Only type tests use it here (BuffBase size factor, minimap, damage
/// rules in CharacterBaseCtrl); the boss itself is not part of these scripts.
/// </summary>
public abstract class BossCtrl : CharacterBaseCtrl
{
}
