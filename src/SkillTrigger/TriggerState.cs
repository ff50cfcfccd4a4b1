/*
 * Trigger lifecycle states Ready, Running and End, numbered 0 to 2.
 */
namespace SkillTrigger
{
    public enum TriggerState
    {
        Ready,
        Running,
        End
    }
}
