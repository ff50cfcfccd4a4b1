/// <summary>
/// 骷髅兵（CharacterType.DeadMan）。Only type tests use it here (BuffBase size factor, damage rules in
/// CharacterBaseCtrl); the skeleton soldier itself is not part of these scripts.
/// </summary>
public abstract class DeadManCtrl : CharacterBaseCtrl
{
}
