/*
 * Builds skills for runes whose SpecialId selects one hand-written recipe, and returns them as a
 * SkillMain made of SubSkillBase entries. Each entry carries a command script assembled line by
 * line in a StringBuilder. GetSkillMain first stores the owner id in _ownerId. It then fills the
 * first step through the GetSubSkillString switch, and adds a second and third step when
 * MaxSkillStep reaches 2 or 3. Each recipe adds its top-level sub-skills to the list it is given,
 * gives them a SkillTarget, an Init script and a SkillPerf, and may hang follow-up sub-skills off
 * a parent with SetNextSkill instead of listing them. Recipes that put _ownerId into a sub-skill
 * id depend on GetSkillMain having set it first.
 */
using System.Text;
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Recipe-driven builder. The base string hooks ParseStartFx, ParseAction and ParseCollider are
/// overridden empty. The recipes call ParseAnimation, ParseSound and ParseCastFx from the base
/// directly, and only where they want those lines.
/// </summary>
public class ParseRune_Special:ParseRuneBase{
public ParseRune_Special()
    {
    }

/// <summary>
/// Returns one SkillMain per call. The first step is always built. The second and third steps exist
/// only when SpecialRuneData.MaxSkillStep is at least 2 or 3. Example: MaxSkillStep 3 with
/// SpecialId 2009 builds Special_2009_1 for step one, Special_2009_2 for step two and
/// Special_2009_1 again for step three. MaxSkillStep 1 leaves only the first step.
/// </summary>
public override SkillMain GetSkillMain(string ownerId ,RuneSkillData runeSkillData ) {
			// Must be assigned before any recipe runs. Special_1 and most 8000-range recipes read
			// _ownerId to build sub-skill ids. Without this line they would use whatever value the
			// field held from an earlier call.
			_ownerId = ownerId;
			List<SubSkillBase> skillList = new List<SubSkillBase>(); 
			// The cast is used here only to read MaxSkillStep. Each recipe repeats the same cast
			// on its own.
			SpecialRuneData actionData = runeSkillData.ActionData as SpecialRuneData;
			// Fills skillList in place. A SpecialId with no matching case adds nothing, so Init
			// below receives an empty array.
			GetSubSkillString(runeSkillData,skillList);
			SkillMain skillMain = new SkillMain();
			skillMain.Init(runeSkillData.SkillId, skillList.ToArray(), false);
			// Each later step is built from scratch by its own call, so its SubSkillBase objects
			// are distinct from those of the first step even when the scripts match.
			if (actionData.MaxSkillStep >= 2) {
						skillMain.SetSkillSecond (SetSecondSkill (runeSkillData));
			}
			if (actionData.MaxSkillStep >= 3) {
						skillMain.SetSkillThird (SetThirdSkill (runeSkillData));
			}

			return skillMain;
	}

	/// <summary>
	/// Builds the second step into a new list. For every id except 2009 this reruns the first-step
	/// recipe. Recipes that draw random values, such as the 8021 family, therefore get fresh values
	/// for this step.
	/// </summary>
	public SubSkillBase[] SetSecondSkill(RuneSkillData runeSkillData) {
			List<SubSkillBase> skillList = new List<SubSkillBase> ();
			GetSubSkillString_Second (runeSkillData, skillList);
			return skillList.ToArray ();
	}	

		/// <summary>
		/// The third step has no special cases. It always rebuilds the first-step recipe through
		/// GetSubSkillString_Third.
		/// </summary>
		public SubSkillBase[] SetThirdSkill(RuneSkillData runeSkillData) {
		List<SubSkillBase> skillList = new List<SubSkillBase>();
		GetSubSkillString_Third(runeSkillData ,skillList);
		return skillList.ToArray();
		
	}
	/// <summary>
	/// Maps SpecialId to a recipe that appends to skillList. Ids are grouped by thousands into the
	/// regions below. Five-digit ids such as 80041 to 80045 choose how many shots a shared helper
	/// fires. Two ids map to a recipe with a suffixed name: 1003 goes to Special_1003_1 and 2009 to
	/// Special_2009_1. Any id not listed falls out of the switch and leaves skillList unchanged.
	/// </summary>
	public void GetSubSkillString(RuneSkillData runeSkillData ,List<SubSkillBase> skillList) {
		switch (runeSkillData.SpecialId) {
					case 1 :
						Special_1(runeSkillData ,skillList );
						break;

			case 1001:
					Special_1001(runeSkillData, skillList);

					break;
			case 1002:
					Special_1002(runeSkillData, skillList);

					break;
			case 1003:
					Special_1003_1(runeSkillData, skillList);
					break;
			case 1004:
					Special_1004(runeSkillData, skillList);

					break;
			case 1005:
					Special_1005(runeSkillData, skillList);

					break;

			case 2006:
				Special_2006(runeSkillData, skillList);

				break;
			case 2007:
				Special_2007(runeSkillData, skillList);

				break;
			case 2008:
				Special_2008(runeSkillData, skillList);
				break;
			case 2009:
				Special_2009_1(runeSkillData, skillList);

				break;
			case 2010:
				Special_2010(runeSkillData, skillList);

				break;
			case 2011:
				Special_2011(runeSkillData, skillList);

				break;

			case 2001:
					Special_2001(runeSkillData, skillList);

					break;
			case 2002:
					Special_2002(runeSkillData, skillList);

					break;
			case 2003:
					Special_2003(runeSkillData, skillList);
					break;
			case 2004:
					Special_2004(runeSkillData, skillList);

					break;
			case 2005:
					Special_2005(runeSkillData, skillList);

					break;

			case 3001:
					Special_3001(runeSkillData, skillList);

					break;
			case 3002:
					Special_3002(runeSkillData, skillList);

					break;
			case 3003:
					Special_3003(runeSkillData, skillList);
					break;
			case 3004:
					Special_3004(runeSkillData, skillList);

					break;
			case 3005:
					Special_3005(runeSkillData, skillList);

					break;

			case 4001:
					Special_4001(runeSkillData, skillList);

					break;
			case 4002:
					Special_4002(runeSkillData, skillList);

					break;
			case 4003:
					Special_4003(runeSkillData, skillList);
					break;
			case 4004:
					Special_4004(runeSkillData, skillList);

					break;
			case 4005:
					Special_4005(runeSkillData, skillList);

					break;
			// Cases 5001 through 5005 fall through to the same recipe, so those five ids produce
			// identical sub-skills.
			case 5001:
			case 5002:
			case 5003:
			case 5004:
			case 5005:
					Special_5001(runeSkillData, skillList);

					break;

			case 8001:
					Special_8001(runeSkillData, skillList);

					break;
			case 8002:
					Special_8002(runeSkillData, skillList);

					break;
			case 8003:
					Special_8003(runeSkillData, skillList);
					break;
			// 80041 to 80045 each call Special_8004_1 a different number of times: 3, 4, 5, 6 and
			// 7 shots.
			case 80041:
					Special_80041(runeSkillData, skillList);

					break;
			case 80042:
					Special_80042(runeSkillData, skillList);

					break;
			case 80043:
					Special_80043(runeSkillData, skillList);
					break;
			case 80044:
					Special_80044(runeSkillData, skillList);

					break;
			case 80045:
					Special_80045(runeSkillData, skillList);

					break;
			case 8005:
					Special_8005(runeSkillData, skillList);

					break;
			case 8006:
					Special_8006(runeSkillData, skillList);

					break;
			// 80071 to 80075 fire pairs through Special_8007_1: 4, 4, 6, 6 and 8 shots. The first
			// two ids build the same pairs, and so do the next two.
			case 80071:
					Special_80071(runeSkillData, skillList);
					break;
			case 80072:
					Special_80072(runeSkillData, skillList);

					break;
			case 80073:
					Special_80073(runeSkillData, skillList);

					break;
			case 80074:
					Special_80074(runeSkillData, skillList);

					break;
			case 80075:
					Special_80075(runeSkillData, skillList);

					break;
			case 8008:
					Special_8008(runeSkillData, skillList);

					break;
			case 8010:
					Special_8010(runeSkillData, skillList);
					break;
			case 8011:
					Special_8011(runeSkillData, skillList);

					break;
			case 8012:
					Special_8012(runeSkillData, skillList);

					break;
			case 8013:
					Special_8013(runeSkillData, skillList);
					break;
			case 8014:
					Special_8014(runeSkillData, skillList);

					break;
			// 80151 to 80155 build one parent projectile with a fan of 3, 4, 5, 6 or 7 children.
			case 80151:
					Special_80151(runeSkillData, skillList);

					break;
			case 80152:
					Special_80152(runeSkillData, skillList);

					break;
			case 80153:
					Special_80153(runeSkillData, skillList);
					break;
			case 80154:
					Special_80154(runeSkillData, skillList);

					break;
			case 80155:
					Special_80155(runeSkillData, skillList);

					break;
			// 80161 to 80165 build one parent projectile with a full ring of 4, 6, 8, 10 or 12
			// children.
			case 80161:
					Special_80161(runeSkillData, skillList);

					break;
			case 80162:
					Special_80162(runeSkillData, skillList);

					break;
			case 80163:
					Special_80163(runeSkillData, skillList);
					break;
			case 80164:
					Special_80164(runeSkillData, skillList);

					break;
			case 80165:
					Special_80165(runeSkillData, skillList);

					break;
			case 8017:
					Special_8017(runeSkillData, skillList);

					break;
			case 8018:
					Special_8018(runeSkillData, skillList);

					break;
			case 8019:
					Special_8019(runeSkillData, skillList);
					break;
			case 8020:
					Special_8020(runeSkillData, skillList);

					break;
			// 80211 to 80215 fire 3, 4, 5, 6 or 7 shots with a random yaw each.
			case 80211:
					Special_80211(runeSkillData, skillList);

					break;
			case 80212:
					Special_80212(runeSkillData, skillList);

					break;
			case 80213:
					Special_80213(runeSkillData, skillList);
					break;
			case 80214:
					Special_80214(runeSkillData, skillList);

					break;
			case 80215:
					Special_80215(runeSkillData, skillList);

					break;
		}
	}

	/// <summary>
	/// Only 2009 has a distinct second step. The default branch re-enters the first-step switch, so
	/// every other id repeats its first-step recipe here.
	/// </summary>
	public void GetSubSkillString_Second(RuneSkillData runeSkillData ,List<SubSkillBase> skillList) {
		switch (runeSkillData.SpecialId) {
					case 2009:
						Special_2009_2(runeSkillData, skillList);
						break;
					default :
						GetSubSkillString(runeSkillData ,skillList );
				
						break;
		}
	}
	
	/// <summary>
	/// Delegates straight to the first-step switch, so step three mirrors step one for every id.
	/// </summary>
	public void GetSubSkillString_Third(RuneSkillData runeSkillData ,List<SubSkillBase> skillList) {
		GetSubSkillString(runeSkillData ,skillList );
	}
	
	/// <summary>
	/// Left empty so that the base builder adds no start effect line. The recipes append their own
	/// PlayStartFx lines with recipe-specific arguments.
	/// </summary>
	protected override void ParseStartFx(StringBuilder strBuilder ,RuneSkillData dt ) {
		
	}

	/// <summary>
	/// The recipes above write their own action and collider lines, so these add none; the string
	/// form keeps the layout of the other builders.
	/// </summary>
	public override string GetSubSkillString(RuneSkillData runeSkillData ,int index ,int shotCount = 1) {
		StringBuilder strBuilder = new StringBuilder();
		// Animation and sound are emitted only for index 0. When several indexes are built for one
		// cast, only the first one carries them. shotCount is passed to ParseAnimation, while the
		// sound call gets a fixed 1.
		if (index == 0) {
			ParseAnimation(strBuilder ,runeSkillData.RuneFxData ,shotCount);
			ParseSound(strBuilder ,runeSkillData.RuneFxData ,1);
		}
		// ParseStartFx is also empty, so the returned text is the index-0 animation and sound
		// lines followed by whatever the base ParseHitTarget appends.
		ParseStartFx(strBuilder ,runeSkillData);
		ParseAction(strBuilder ,runeSkillData);
		ParseCollider(strBuilder ,runeSkillData);
		ParseHitTarget(strBuilder ,runeSkillData);
		return strBuilder.ToString();
	}

	protected override void ParseAction(StringBuilder strBuilder ,RuneSkillData dt ) {
	}

	protected override void ParseCollider(StringBuilder strBuilder ,RuneSkillData dt ) {
	}
#region 仿星模式

		/// <summary>
		/// Two-stage recipe in which the hit comes first and a jump follows. The parent is added to
		/// skillList before its script is built, so list order is fixed at this point. The jump
		/// child is never added to skillList; it is reached only through SetNextSkill. Ids are
		/// SkillId+"0" and SkillId+"_1", so a SkillId printing as 1001 gives 10010 and 1001_1.
		/// </summary>
		protected void Special_1001(RuneSkillData dt, List<SubSkillBase> skillList) {
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			// Common target setup used by most recipes: both vectors zero, "0" as the third
			// argument, and the target kind taken from RuneFxData.SkillTarget cast to
			// SkillTargetEnum. Only the fan and ring helpers further down put a yaw into the first
			// vector.
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			// The sound line comes before PlayStartFx, so it sits first in this script.
			ParseSound (strBuilder, dt.RuneFxData, 1);

			// Argument order here is delay, projectile, position, a 0/1 flag, then 0.1, 0 and the
			// scale. Example: FxDelay 0.2 and FxScale 1.5 give "PlayStartFx(100, 0.2, , , ,
			// <Projectile>, <Position>, 0, 0.1, 0, 1.5);".
			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " +
					"0.1, 0, " + dt.FxScale + ");\n" );
			strBuilder.Append( "CheckCollider(103, , , , , " + 2 + ", " + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 1 + ");\n");
			// DamageType is cast to int so that the enum is written as its number rather than its
			// member name. A maintainer who drops the cast changes the text the script reader
			// receives.
			strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ","+dt.Thrust+");\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0", strBuilder.ToString());
			// SkillPerfSpecial_NextSkill is the perf used on parents that get a child. The child
			// is attached below at SetNextSkill.
			subSkillAction.SkillPerf = new SkillPerfSpecial_NextSkill (subSkillAction);


			StringBuilder strBuilder_1 = new StringBuilder();
			SubSkillBase subSkill = new SubSkillBase();

			// The jump uses 0|0|1 as its direction string, dt.Distance as its length and a fixed
			// 0.4 after it.
			strBuilder_1.Append("Jump(100, 0, , , , 0|0|1, "+ dt.Distance +", 0.4);\n");
			subSkill.Init (dt.SkillId, dt.SkillId + "_1",strBuilder_1.ToString());
			subSkill.SkillPerf = new SkillPerfBase (subSkill);
			subSkillAction.SetNextSkill(new SubSkillBase[]{subSkill});
		
		}

		/// <summary>
		/// Reverse of Special_1001. The parent jumps over dt.Distance and uses
		/// SkillPerfSpecial_Flash. The child then plays the start effect and does the collider and
		/// hit. The child's PlayStartFx has 1 where Special_1001 has 0.1.
		/// </summary>
		protected void Special_1002(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);
			ParseSound (strBuilder, dt.RuneFxData, 1);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;


			strBuilder.Append("Jump(100, 0, , , , 0|0|1, "+ dt.Distance +", 0.4);\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial_Flash (subSkillAction);


			StringBuilder strBuilder_1 = new StringBuilder();
			SubSkillBase subSkill = new SubSkillBase();
			strBuilder_1.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " +
					"1, 0, " + dt.FxScale + ");\n" );
			strBuilder_1.Append( "CheckCollider(103, , , , , " + 2 + ", " + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 1 + ");\n");
			strBuilder_1.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkill.Init (dt.SkillId, dt.SkillId + "_1",strBuilder_1.ToString());
			subSkill.SkillPerf = new SkillPerfBase (subSkill);
			subSkillAction.SetNextSkill(new SubSkillBase[]{subSkill});

		}
			/// <summary>
			/// Single sub-skill with no child and no collider or hit lines. Three commands are
			/// spaced by their delay argument: an effect at 0, a Flash over dt.Distance at 0.05,
			/// and a second effect at 0.1. The two effect names are literals, not taken from
			/// RuneFxData.
			/// </summary>
			protected void Special_1003_1(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);
			ParseSound (strBuilder, dt.RuneFxData, 1);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;


			// The value after the position is 0 on the first effect and 1 on the end effect. All
			// other arguments of the two lines match.
			strBuilder.Append("PlayFxAtAtkPos(100, 0, , , , "+ "1005_1_Start" +", "+ dt.RuneFxData.Position +", 0, 1, 0);\n");
			strBuilder.Append("Flash(100, 0.05, , , , "+ dt.Distance +");\n");
			strBuilder.Append("PlayFxAtAtkPos(100, 0.1, , , , "+ "1005_2_End" +", "+ dt.RuneFxData.Position +", 1, 1, 0);\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial (subSkillAction);


		}	

		/// <summary>
		/// The parent draws two trails with DoubleFxFlyCurve, mirrored at 1|0|0 and -1|0|0, over
		/// dt.Distance, and then issues ActiveSelf with 0. The child's first line issues ActiveSelf
		/// with 1. The state set by the parent is undone only when the child runs, so removing the
		/// child's line would leave it at 0.
		/// </summary>
		protected void Special_1004(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);
			ParseSound (strBuilder, dt.RuneFxData, 1);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			// Trail names and mirrored offsets are literals. Only the distance comes from the rune
			// data.
			strBuilder.Append("DoubleFxFlyCurve(100, 0, , , , "+ "1001_1_Trail" +", "+ "1|0|0" +", "+ "1001_2_Trail" +", "+ "-1|0|0" +", "+ dt.Distance +");\n");
			strBuilder.Append("ActiveSelf(100, 0, , , , 0);\n" );
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial_LightJump (subSkillAction);


			StringBuilder strBuilder_1 = new StringBuilder();
			SubSkillBase subSkill = new SubSkillBase();
			// Must stay the first child line so that the ActiveSelf state is restored before the
			// start effect and hit run.
			strBuilder_1.Append("ActiveSelf(100, 0, , , , 1);\n" );
			strBuilder_1.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1, " +
					"3, 0, " + dt.FxScale + ");\n" );
			strBuilder_1.Append( "CheckCollider(103, , , , , " + 2 + ", " + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 1 + ");\n");
			strBuilder_1.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkill.Init (dt.SkillId, dt.SkillId + "_1",strBuilder_1.ToString());
			subSkill.SkillPerf = new SkillPerfBase (subSkill);
			subSkillAction.SetNextSkill(new SubSkillBase[]{subSkill});

		}

		/// <summary>
		/// Same shape as Special_1004. The parent instead plays a literal effect at the attack
		/// position, issues ActiveSelf 0 and then a Flash with a 0.6 delay. The child restores
		/// ActiveSelf 1 before the start effect, collider and hit.
		/// </summary>
		protected void Special_1005(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);
			ParseSound (strBuilder, dt.RuneFxData, 1);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			strBuilder.Append("PlayFxAtAtkPos(100, 0, , , , 1002, 0|0|0, 0, 0.7);\n");
			strBuilder.Append("ActiveSelf(100, 0, , , , 0);\n" );
			// The 0.6 delay puts the Flash after the effect at delay 0. The earlier commands in
			// this script all have delay 0.
			strBuilder.Append("Flash(100, 0.6, , , , " + dt.Distance + ");\n" );

			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial_Flash (subSkillAction);


			StringBuilder strBuilder_1 = new StringBuilder();
			SubSkillBase subSkill = new SubSkillBase();
			strBuilder_1.Append("ActiveSelf(100, 0, , , , 1);\n" );
			strBuilder_1.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1, " +
					"3, 0, " + dt.FxScale + ");\n" );
			strBuilder_1.Append( "CheckCollider(103, , , , , " + 2 + ", " + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 1 + ");\n");
			strBuilder_1.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkill.Init (dt.SkillId, dt.SkillId + "_1",strBuilder_1.ToString());
			subSkill.SkillPerf = new SkillPerfBase (subSkill);
			subSkillAction.SetNextSkill(new SubSkillBase[]{subSkill});

		}
#endregion
#region 神学士模式
		/// <summary>
		/// Sprint recipe. Unlike 2001 to 2005, the effect duration comes from
		/// SpecialRuneData.Duration rather than dt.Duration. The hit line writes a fixed damage
		/// type 0 and damage 20 instead of dt.DamageType and dt.Damage. The perf is
		/// SkillPerfSpecial_Sprint.
		/// </summary>
		protected void Special_2006(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1, " + 
					actionData.Duration + ", 0, " + dt.FxScale + ");\n" );
			// The collider mask lists four values, 10|12|13|16, with 0.3 and 0.1 after it. The
			// same mask and values appear in the other sprint recipes.
			strBuilder.Append("CheckCollider(103, , , , , " + 2 + ", " + 10 + "|" + 12 + "|" + 13 + "|" + 16 + ", 0, 0.3" + ", 0.1" + ", 0);\n");
			strBuilder.Append("HitTarget_FireSprint(103, , , , , 0, 20, 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial_Sprint (subSkillAction);

		}

		/// <summary>
		/// Effect-only recipe: one PlayStartFx using SpecialRuneData.Duration, and no collider or
		/// hit. It uses SkillPerfBase. Special_2008 builds an identical script.
		/// </summary>
		protected void Special_2007(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1, " + 
					actionData.Duration + ", 0, " + dt.FxScale + ");\n" );
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfBase (subSkillAction);
		}
		protected void Special_2008(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1, " + 
					actionData.Duration + ", 0, " + dt.FxScale + ");\n" );
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfBase (subSkillAction);
		}
		/// <summary>
		/// First-step and third-step recipe for 2009. The effect name slot of PlayFxAtAtkPos is
		/// left empty, and the position is the literal 0|0|0.
		/// </summary>
		protected void Special_2009_1(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			strBuilder.Append("PlayFxAtAtkPos(100, 0, , , , , 0|0|0, 0, 1);\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfBase (subSkillAction);
		}
		/// <summary>
		/// Used only for the second step of 2009, through GetSubSkillString_Second. It plays the
		/// literal effect "0003_1" at the origin with dt.FxScale, then issues ReturnToBeforeState
		/// with no arguments after the delay.
		/// </summary>
		protected void Special_2009_2(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			strBuilder.Append("PlayStartFx(100, 0, , , , "+ "0003_1" +", "+ "0|0|0" +", 1, 1, 0, " + dt.FxScale + ");\n");
			strBuilder.Append("ReturnToBeforeState(100, 0, , , , );\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfBase (subSkillAction);
		}


		/// <summary>
		/// Nothing is appended, so Init receives an empty script. The sub-skill still gets its
		/// target and SkillPerfBase. Special_2011 is built the same way.
		/// </summary>
		protected void Special_2010(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfBase (subSkillAction);
		}

		protected void Special_2011(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfBase (subSkillAction);
		}

	#endregion
#region  狂骑士模式
		/// <summary>
		/// Sprint recipe using dt.Duration, dt.DamageType and dt.Damage. Animation comes before
		/// sound. Its PlayStartFx writes an extra 1 before the scale, so it has one more argument
		/// than 2002 to 2005. Example: Duration 1.5 and FxScale 2 end the line with "1, 1.5, 0, 1,
		/// 2".
		/// </summary>
		protected void Special_2001(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
			ParseSound (strBuilder, dt.RuneFxData, 1);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1, " + 
					dt.Duration + ", 0, 1, " + dt.FxScale + ");\n" );

			strBuilder.Append("CheckCollider(103, , , , , " + 2 + ", " + 10 + "|" + 12 + "|" + 13 + "|" + 16 + ", 0, 0.3" + ", 0.1" + ", 0);\n");

			strBuilder.Append("HitTarget_FireSprint(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial_Sprint (subSkillAction);

		}

		/// <summary>
		/// Special_2002, Special_2004 and Special_2005 build the same script: start effect with
		/// dt.Duration, the four-value collider and HitTarget_NormalSprint. Only the SpecialId that
		/// selects them differs.
		/// </summary>
		protected void Special_2002(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
			ParseSound (strBuilder, dt.RuneFxData, 1);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1, " + 
					dt.Duration + ", 0, " + dt.FxScale + ");\n" );

			strBuilder.Append("CheckCollider(103, , , , , " + 2 + ", " + 10 + "|" + 12 + "|" + 13 + "|" + 16 + ", 0, 0.3" + ", 0.1" + ", 0);\n");

			strBuilder.Append("HitTarget_NormalSprint(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial_Sprint (subSkillAction);

		}
		/// <summary>
		/// Like Special_2002, but it uses HitTarget_LightningSprint and appends JumpToBegin in the
		/// same Append call, so JumpToBegin follows the hit line in the script.
		/// </summary>
		protected void Special_2003(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
			ParseSound (strBuilder, dt.RuneFxData, 1);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1," + 
					dt.Duration + ", 0, "  + dt.FxScale + ");\n" );

			strBuilder.Append("CheckCollider(103, , , , , " + 2 + ", " + 10 + "|" + 12 + "|" + 13 + "|" + 16 + ", 0, 0.3" + ", 0.1" + ", 0);\n");

			strBuilder.Append("HitTarget_LightningSprint(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n"+ "JumpToBegin(103, , , , ,);\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial_Sprint (subSkillAction);
		}
		protected void Special_2004(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
			ParseSound (strBuilder, dt.RuneFxData, 1);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1, " +
					dt.Duration + ", 0, " + dt.FxScale + ");\n" );

			strBuilder.Append("CheckCollider(103, , , , , " + 2 + ", " + 10 + "|" + 12 + "|" + 13 + "|" + 16 + ", 0, 0.3" + ", 0.1" + ", 0);\n");

			strBuilder.Append("HitTarget_NormalSprint(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial_Sprint (subSkillAction);
		}
		protected void Special_2005(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
			ParseSound (strBuilder, dt.RuneFxData, 1);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1, " + 
					dt.Duration + ", 0, " + dt.FxScale + ");\n" );

			strBuilder.Append("CheckCollider(103, , , , , " + 2 + ", " + 10 + "|" + 12 + "|" + 13 + "|" + 16 + ", 0, 0.3" + ", 0.1" + ", 0);\n");

			strBuilder.Append("HitTarget_NormalSprint(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial_Sprint (subSkillAction);
		}
#endregion
#region 博士模式
		/// <summary>
		/// Single hit recipe using HitTarget_FireControl. The collider ends with 999, 0.7 and 1,
		/// where most other recipes put 0 in the middle slot. The perf is
		/// SkillPerfSpecial_NextSkill, but no child is attached here.
		/// </summary>
		protected void Special_3001(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
			ParseSound (strBuilder, dt.RuneFxData, 1);
			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
					"3, 0, " + dt.FxScale + ");\n" );
			strBuilder.Append( "CheckCollider(103, , , , , " + 2 + ", " + 12 + "|" + 13 + ", 0, 999" + ", 0.7" + ", " + 1 + ");\n");
			strBuilder.Append("HitTarget_FireControl(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", "+dt.Thrust+");\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial_NextSkill (subSkillAction);
		}
		/// <summary>
		/// Projectile recipe. PlayFly gets the literals 1, 10 and 12. The collider's first argument
		/// is 1 instead of 2. HitTarget writes 1 in the slot where the area recipes write 999.
		/// </summary>
		protected void Special_3002(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
			ParseSound (strBuilder, dt.RuneFxData, 1);
			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
					"3, 0, " + dt.FxScale + ");\n" );
			strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + 10 + "," + 12 + ", , , );\n");
			strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
			strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 1, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial_NextSkill (subSkillAction);
		}
		/// <summary>
		/// Same shape as Special_3002, with PlayFly literals 1, 20 and 12. The collider mask
		/// 10|12|13 adds the value 10, and the hit uses HitTarget_LightningControl.
		/// </summary>
		protected void Special_3003(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
			ParseSound (strBuilder, dt.RuneFxData, 1);
			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
					"3, 0, " + dt.FxScale + ");\n" );
			strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + 20 + "," + 12 + ", , , );\n");
			strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 10 + "|" + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
			strBuilder.Append("HitTarget_LightningControl(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 1, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial_NextSkill (subSkillAction);
		}
		/// <summary>
		/// Projectile followed by an area child. The parent writes PlaySound inline with FxDelay
		/// and FxSound rather than calling ParseSound. It plays the literal effect 3001 instead of
		/// RuneFxData.Projectile, flies with 1, 2.5 and 8, and leaves the hit effect slot empty.
		/// The child is a SubSkill_Area built with false, uses SkillPerfAreaBase and is reachable
		/// only through SetNextSkill.
		/// </summary>
		protected void Special_3004(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
			strBuilder.Append("PlaySound(100, " + dt.RuneFxData.FxDelay + ", , , ," + dt.RuneFxData.FxSound + ", 1, 1);\n");
			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + 3001 + ", " + dt.RuneFxData.Position + ", 0, " + 
					"4, 0, " + dt.FxScale + ");\n" );
			strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + "2.5" + "," + 8 + ", , , );\n");
            	strBuilder.Append( "CheckCollider(103, , , , , " + 2 + ", " + 12 + "|" + 13 + ", 0, 0.2" + ", 0.1" + ", " + 0 + ");\n");
			strBuilder.Append("HitTarget_LightControl(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + "" + ", " + dt.Thrust + ");\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial_NextSkill (subSkillAction);



			StringBuilder strBuilder2 = new StringBuilder();
			SubSkillBase subSkill = new SubSkill_Area(false);
			// The effect name is built as 3001 followed by "_1_Explo", giving "3001_1_Explo". The
			// child's delay is fixed at 0.
			strBuilder2.Append("PlayStartFx(100, " + 0 + ", , , , " + 3001 + "_1_Explo" + ", 0|0|0" + ", " + 0 + ", " + 3 + ", 0, " + dt.FxScale + ");\n");
			strBuilder2.Append( "CheckCollider(103, , , , , " + 2 + ", " + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 1 + ");\n");
			// The area hit deals five times the base damage, so a Damage of 40 is written as 200.
			strBuilder2.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage * 5) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkill.Init (dt.SkillId, dt.SkillId + "_1",strBuilder2.ToString());
			subSkill.SkillPerf = new SkillPerfAreaBase (subSkill);
			    subSkillAction.SetNextSkill(new SubSkillBase[]{subSkill});
		}
		/// <summary>
		/// Mirrors Special_3004. The parent has no PlayFly line and uses normal ParseSound. The
		/// area child plays "3002_1" (3002 followed by "_1") and applies HitTarget_NullBuff with
		/// five times dt.Damage, so 30 becomes 150.
		/// </summary>
		protected void Special_3005(RuneSkillData dt, List<SubSkillBase> skillList){

			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
			ParseSound (strBuilder, dt.RuneFxData, 1);
			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
					"3, 0, " + dt.FxScale + ");\n" );
				strBuilder.Append("CheckCollider(103, , , , , " + 2 + ", " + 12 + "|" + 13 + ", 0, 0.3" + ", 0.1" + ", 0" + ");\n");
			strBuilder.Append("HitTarget_LightControl(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + "" + ", " + dt.Thrust + ");\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial_NextSkill (subSkillAction);


			StringBuilder strBuilder2 = new StringBuilder();
			SubSkillBase subSkill = new SubSkill_Area(false);
			strBuilder2.Append("PlayStartFx(100, " + 0 + ", , , , " + 3002 + "_1" + ", 0|0|0" + ", " + 0 + ", " + 3 + ", 0, " + dt.FxScale + ");\n");
			strBuilder2.Append( "CheckCollider(103, , , , , " + 2 + ", " + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 1 + ");\n");
			strBuilder2.Append("HitTarget_NullBuff(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage * 5) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkill.Init (dt.SkillId, dt.SkillId + "_1",strBuilder2.ToString());
			subSkill.SkillPerf = new SkillPerfAreaBase (subSkill);
			subSkillAction.SetNextSkill(new SubSkillBase[]{subSkill});
	}
#endregion
#region 圣晶模式
		/// <summary>
		/// Single area hit. The start effect uses dt.Duration with the flag 1, and the collider
		/// ends with 0.5 and 0.1. The perf is SkillPerfSpecial, shared by the 4000-range recipes.
		/// </summary>
		protected void Special_4001(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
			ParseSound (strBuilder, dt.RuneFxData, 1);
			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1, " + 
					dt.Duration + ", 0, " + dt.FxScale + ");\n" );
			strBuilder.Append("CheckCollider(103, , , , , " + 2 + ", " + 12 + "|" + 13 + ", 0, 0.5" + ", 0.1" + ", 0);\n");
			strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial (subSkillAction);

		}

		/// <summary>
		/// No animation or sound lines. The second effect is scheduled 0.3 before dt.Duration ends.
		/// For example, Duration 2 gives a delay of 1.7, and a Duration of 0.2 gives -0.1.
		/// </summary>
		protected void Special_4002(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1, " + 
					dt.Duration + ", 0, " + dt.FxScale + ");\n" );
			strBuilder.Append("PlayFxAtAtkPos(100, " + (dt.Duration - 0.3f) + ", , , , 4003_1, "+ dt.RuneFxData.Position +", 0, 1.5, 0);\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial (subSkillAction);
		}
		/// <summary>
		/// Special_4003, Special_4004 and Special_4005 build the same script: animation, sound and
		/// a start effect with dt.Duration. None of them has a collider or hit line.
		/// </summary>
		protected void Special_4003(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
			ParseSound (strBuilder, dt.RuneFxData, 1);
			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1, " + 
					dt.Duration + ", 0, " + dt.FxScale + ");\n" );
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial (subSkillAction);
		}
		protected void Special_4004(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
			ParseSound (strBuilder, dt.RuneFxData, 1);
			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1, " + 
					dt.Duration + ", 0, " + dt.FxScale + ");\n" );
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial (subSkillAction);
		}
		protected void Special_4005(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
			ParseSound (strBuilder, dt.RuneFxData, 1);
			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1, " + 
					dt.Duration + ", 0, " + dt.FxScale + ");\n" );
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial (subSkillAction);
		}
#endregion
#region 炮术师模式

		/// <summary>
		/// Shared by SpecialIds 5001 to 5005. The sub-skill is a SubSkill_Special_Landmine rather
		/// than a plain SubSkillBase, and it is paired with SkillPerfSpecial_Landmine and
		/// HitTarget_Landmine.
		/// </summary>
		protected void Special_5001(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkill_Special_Landmine();
			SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
			ParseSound (strBuilder, dt.RuneFxData, 1);
			// The start effect passes a fixed 12 where other recipes pass a duration.
			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
					"12, 0, " + dt.FxScale + ");\n" );
			// The effect is hidden 1.5 after FxDelay, so an FxDelay of 0.2 writes 1.7.
			strBuilder.Append("HideFx(100,  " + (dt.RuneFxData.FxDelay + 1.5f) + ", , , );\n" );
			// The collider ends with 1, 1.5 and 0. The hit line writes 1 in the slot where other
			// area hits write 999.
			strBuilder.Append( "CheckCollider(103, , , , , " + 2 + ", " + 12 + "|" + 13 + ", 0, 1" + ", 1.5" + ", " + 0 + ");\n");
			strBuilder.Append("HitTarget_Landmine(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 1, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfSpecial_Landmine (subSkillAction);
		}
#endregion
#region 无职业模式
			/// <summary>
			/// Recipe for SpecialId 1. PlayFxByChargeAtk takes only FxDelay and the projectile. The
			/// collider uses mask 12 alone. The hit writes fixed values: damage type 0, damage 4
			/// and 12 in the thrust slot, ignoring dt. The perf is SkillPerfSpecial_Charge.
			/// </summary>
			protected void Special_1(RuneSkillData dt, List<SubSkillBase> skillList){
		StringBuilder strBuilder = new StringBuilder();
		SubSkillBase subSkillAction = new SubSkillBase();
		SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
		subSkillAction.SetSkillTarget(target);
		skillList.Add(subSkillAction);

		strBuilder.Append("PlayFxByChargeAtk(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ");\n");
            	strBuilder.Append( "CheckCollider(103, , , , , " + 2 + ", " + 12 + ", 0, 0.5" + ", 0" + ", " + 0 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + 0 + "," + (4) + ", 999, " + dt.RuneFxData.Hit + ", " + 12+");\n");
		// The id is prefixed with _ownerId, so an owner "A" and SkillId 1 give "A10". Two owners
		// casting the same rune therefore get different ids.
		subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "0",strBuilder.ToString());
		subSkillAction.SkillPerf = new SkillPerfSpecial_Charge (subSkillAction);

			}
#endregion
#region  火龙模式

			/// <summary>
			/// Single area hit. The start effect delay is a fixed 0 instead of FxDelay. The
			/// collider's first argument is 1 and its last is 1. This is the first recipe in this
			/// region to prefix the id with _ownerId.
			/// </summary>
			protected void Special_8001(RuneSkillData dt, List<SubSkillBase> skillList){
				StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				skillList.Add(subSkillAction);

				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

				ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
				ParseSound (strBuilder, dt.RuneFxData, 1);
				strBuilder.Append("PlayStartFx(100, " + 0 + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );

				strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 1 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "0",strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfBase (subSkillAction);
			}

			/// <summary>
			/// Two top-level sub-skills, both added to skillList, each throwing a GoBackCurveDart
			/// over dt.Distance. Their middle value is -20 and 20 and their last flag 0 and 1. Ids
			/// end in "0" and "1". Only the first calls ParseSound, so one cast writes one sound
			/// line.
			/// </summary>
			protected void Special_8002(RuneSkillData dt, List<SubSkillBase> skillList){
				StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				skillList.Add(subSkillAction);

				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

				ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
				ParseSound (strBuilder, dt.RuneFxData, 1);
				strBuilder.Append("PlayStartFx(100, " + 0 + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );
				strBuilder.Append("GoBackCurveDart(103, 0, , , , 7"+", -20" +", "+ dt.Distance +", 0);\n");
				strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 12 + "|" + 13 + ", 0, 0.3" + ", 0" + ", " + 0 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "0",strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfBase (subSkillAction);

				StringBuilder strBuilder2 = new StringBuilder();
				SubSkillBase subSkill = new SubSkillBase();
				SkillTarget target2 = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkill.SetSkillTarget(target2);
				skillList.Add(subSkill);

				ParseAnimation(strBuilder2 ,dt.RuneFxData , 1  );
				strBuilder2.Append("PlayStartFx(100, " + 0 + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );
				strBuilder2.Append("GoBackCurveDart(103, 0, , , , 7"+", 20" +", "+ dt.Distance +", 1);\n");
			
				strBuilder2.Append( "CheckCollider(103, , , , , " + 1 + ", " + 12 + "|" + 13 + ", 0, 0.3" + ", 0" + ", " + 0 + ");\n");
				strBuilder2.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkill.Init (dt.SkillId, _ownerId + dt.SkillId + "1",strBuilder2.ToString());
				subSkill.SkillPerf = new SkillPerfBase (subSkill);	
			}

			/// <summary>
			/// Projectile that hands off to an explosion child. The parent's id has no _ownerId
			/// prefix and ends in "1", while the child's id has the prefix and ends in "2". The
			/// parent's hit writes 1 in the slot where the child writes 999.
			/// </summary>
			protected void Special_8003(RuneSkillData dt, List<SubSkillBase> skillList){
				StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget(Vector3.zero, Vector3.zero ,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				skillList.Add(subSkillAction);

				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

				ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
				ParseSound (strBuilder, dt.RuneFxData, 1);
				strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );
				strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + dt.Speed + "," + dt.Distance + ", , , );\n");
				strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 1, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, dt.SkillId + "1",strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfSpecial_NextSkill (subSkillAction);

				StringBuilder strBuilder2 = new StringBuilder();
				SubSkillBase subSkill = new SubSkillBase();
				// The child gets the parent's target object rather than a new SkillTarget.
				subSkill.SetSkillTarget(target);
				// The explosion effect name is a literal, and its hit effect slot is empty. The
				// collider mask includes 10, and the last collider argument is 1.
				strBuilder2.Append("PlayStartFx(100, " + 0 + ", , , , " +"NukeExplosionFire" + ", " + dt.RuneFxData.Position + ", 0, " + 
						"2, 0, " + dt.FxScale + ");\n" );
							strBuilder2.Append( "CheckCollider(103, , , , , " + 1 + ", " + 10 + "|" + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 1 + ");\n");
				strBuilder2.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + "" + ", " + dt.Thrust + ");\n");
				subSkill.Init (dt.SkillId, _ownerId + dt.SkillId + "2",strBuilder2.ToString());
				subSkill.SkillPerf = new SkillPerfBase (subSkill);	
				subSkillAction.SetNextSkill(new SubSkillBase[]{subSkill});
			}
			/// <summary>
			/// Three shots from Special_8004_1 with yaw 0, -15 and 15, delayed by 0, 1 and 2 times
			/// MutipleInterval. With an interval of 0.1 they start at 0, 0.1 and 0.2.
			/// </summary>
			protected void Special_80041(RuneSkillData dt, List<SubSkillBase> skillList){
			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			Special_8004_1(dt ,skillList ,0 ,0 ,1);
            Special_8004_1(dt ,skillList ,-15 ,actionData.MutipleInterval*1 ,2);
            Special_8004_1(dt ,skillList ,15 ,actionData.MutipleInterval*2 ,3);

		}
		/// <summary>
		/// Four shots with yaw 0, -15, 0 and 15. The delays step by MutipleInterval from 0 to three
		/// intervals.
		/// </summary>
		protected void Special_80042(RuneSkillData dt, List<SubSkillBase> skillList){
			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			Special_8004_1(dt ,skillList ,0 ,0 ,1);
            Special_8004_1(dt ,skillList ,-15 ,actionData.MutipleInterval*1 ,2);
            Special_8004_1(dt ,skillList ,0 ,actionData.MutipleInterval*2 ,3);
            Special_8004_1(dt ,skillList ,15 ,actionData.MutipleInterval*3 ,4);
		}
		/// <summary>
		/// Five shots. The yaw follows the cycle 0, -15, 0, 15, and the fifth shot restarts the
		/// cycle at 0.
		/// </summary>
		protected void Special_80043(RuneSkillData dt, List<SubSkillBase> skillList){
			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			Special_8004_1(dt ,skillList ,0 ,0 ,1);
            Special_8004_1(dt ,skillList ,-15 ,actionData.MutipleInterval*1 ,2);
            Special_8004_1(dt ,skillList ,0 ,actionData.MutipleInterval*2 ,3);
            Special_8004_1(dt ,skillList ,15 ,actionData.MutipleInterval*3 ,4);
            Special_8004_1(dt ,skillList ,0 ,actionData.MutipleInterval*4 ,5);
		}
		/// <summary>
		/// Six shots continuing the same yaw cycle, ending at -15 with a delay of five intervals.
		/// </summary>
		protected void Special_80044(RuneSkillData dt, List<SubSkillBase> skillList){
			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			Special_8004_1(dt ,skillList ,0 ,0 ,1);
            Special_8004_1(dt ,skillList ,-15 ,actionData.MutipleInterval*1 ,2);
            Special_8004_1(dt ,skillList ,0 ,actionData.MutipleInterval*2 ,3);
            Special_8004_1(dt ,skillList ,15 ,actionData.MutipleInterval*3 ,4);
            Special_8004_1(dt ,skillList ,0 ,actionData.MutipleInterval*4 ,5);
            Special_8004_1(dt ,skillList ,-15 ,actionData.MutipleInterval*5 ,6);
		}
		/// <summary>
		/// Seven shots, ending at yaw 0 with a delay of six intervals. With an interval of 0.1 the
		/// last shot starts at 0.6.
		/// </summary>
		protected void Special_80045(RuneSkillData dt, List<SubSkillBase> skillList){
			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			Special_8004_1(dt ,skillList ,0 ,0 ,1);
            Special_8004_1(dt ,skillList ,-15 ,actionData.MutipleInterval*1 ,2);
            Special_8004_1(dt ,skillList ,0 ,actionData.MutipleInterval*2 ,3);
            Special_8004_1(dt ,skillList ,15 ,actionData.MutipleInterval*3 ,4);
            Special_8004_1(dt ,skillList ,0 ,actionData.MutipleInterval*4 ,5);
            Special_8004_1(dt ,skillList ,-15 ,actionData.MutipleInterval*5 ,6);
            Special_8004_1(dt ,skillList ,0 ,actionData.MutipleInterval*6 ,7);
		}
		/// <summary>
		/// One fly shot. shotCount drives both the animation choice and the id suffix
		/// "_"+shotCount, so shots in one cast need distinct counts to get distinct ids. Example:
		/// owner "A", SkillId 80041 and shotCount 2 give "A80041_2".
		/// </summary>
		protected void Special_8004_1(RuneSkillData dt, List<SubSkillBase> skillList ,float angleY ,float delayTime ,int shotCount ){
				StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				// The yaw goes into the first target vector as Vector3.up times angleY, so -15
				// gives (0, -15, 0).
				SkillTarget target = new SkillTarget( Vector3.up*angleY, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				skillList.Add(subSkillAction);

				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
				ParseAnimation(strBuilder ,dt.RuneFxData , shotCount  );
				ParseSound (strBuilder, dt.RuneFxData, 1);
				strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );
				strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + dt.Speed + "," + dt.Distance + ", , , );\n");
				strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 10 + "|" + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 1, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "_" + shotCount ,strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfFlyBase (subSkillAction);
				// The start delay is applied with SetStartParam after Init. It is not written into
				// the script.
				subSkillAction.SetStartParam (delayTime);
		}
		/// <summary>
		/// Eight shots at 45-degree steps, so the yaws are 0, 45, and so on up to 315. All have
		/// delay 0, and their ids end in _1 to _8.
		/// </summary>
		protected void Special_8005(RuneSkillData dt, List<SubSkillBase> skillList){
            for (int i = 0; i < 8; i++)
            {
                Special_8005_1(dt ,skillList ,i*45 ,0 ,i+1);
            }
		}
		/// <summary>
		/// Same as Special_8004_1 except that the start effect command is PlayStartFx_CustomDir.
		/// The yaw, animation count, id suffix and SetStartParam delay are handled the same way.
		/// </summary>
		protected void Special_8005_1(RuneSkillData dt, List<SubSkillBase> skillList ,float angleY ,float delayTime ,int shotCount ){
				StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget( Vector3.up*angleY, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				skillList.Add(subSkillAction);

				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
				ParseAnimation(strBuilder ,dt.RuneFxData , shotCount  );
				ParseSound (strBuilder, dt.RuneFxData, 1);
				strBuilder.Append("PlayStartFx_CustomDir(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );
				strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + dt.Speed + "," + dt.Distance + ", , , );\n");
				strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 10 + "|" + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 1, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "_" + shotCount ,strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfFlyBase (subSkillAction);
				subSkillAction.SetStartParam(delayTime);
		}
		/// <summary>
		/// Single fly shot with no yaw. Its hit writes 999 where the multi-shot helpers write 1.
		/// The perf is SkillPerfFlyBase.
		/// </summary>
		protected void Special_8006(RuneSkillData dt, List<SubSkillBase> skillList ){
			StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget( Vector3.zero, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				skillList.Add(subSkillAction);

				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
				ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
				ParseSound (strBuilder, dt.RuneFxData, 1);
				strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );
				strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + dt.Speed + "," + dt.Distance + ", , , );\n");
				strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 10 + "|" + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "0" ,strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfFlyBase (subSkillAction);
			}
		/// <summary>
		/// Paired shots through Special_8007_1. Each pair shares a delay and has mirrored offsets
		/// -0.5|0|0 and 0.5|0|0. The first pair has yaw 0 and no delay, and the second has yaw -8
		/// and 8 after two intervals.
		/// </summary>
		protected void Special_80071(RuneSkillData dt, List<SubSkillBase> skillList){
			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			Special_8007_1(dt ,skillList ,0 ,actionData.MutipleInterval*0 ,"-0.5|0|0", 1);
            Special_8007_1(dt ,skillList ,0 ,actionData.MutipleInterval*0 ,"0.5|0|0" ,2);
			Special_8007_1(dt ,skillList ,-8 ,actionData.MutipleInterval*2 ,"-0.5|0|0" ,3);
            Special_8007_1(dt ,skillList ,8 ,actionData.MutipleInterval*2 ,"0.5|0|0" ,4);
		}
		protected void Special_80072(RuneSkillData dt, List<SubSkillBase> skillList){
			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			Special_8007_1(dt ,skillList ,0 ,actionData.MutipleInterval*0 ,"-0.5|0|0", 1);
            Special_8007_1(dt ,skillList ,0 ,actionData.MutipleInterval*0 ,"0.5|0|0" ,2);
			Special_8007_1(dt ,skillList ,-8 ,actionData.MutipleInterval*2 ,"-0.5|0|0" ,3);
            Special_8007_1(dt ,skillList ,8 ,actionData.MutipleInterval*2 ,"0.5|0|0" ,4);
		}
		/// <summary>
		/// Adds a third pair with yaw -16 and 16 after four intervals.
		/// </summary>
		protected void Special_80073(RuneSkillData dt, List<SubSkillBase> skillList){
			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			Special_8007_1(dt ,skillList ,0 ,actionData.MutipleInterval*0 ,"-0.5|0|0", 1);
            Special_8007_1(dt ,skillList ,0 ,actionData.MutipleInterval*0 ,"0.5|0|0" ,2);
			Special_8007_1(dt ,skillList ,-8 ,actionData.MutipleInterval*2 ,"-0.5|0|0" ,3);
            Special_8007_1(dt ,skillList ,8 ,actionData.MutipleInterval*2 ,"0.5|0|0" ,4);
			Special_8007_1(dt ,skillList ,-16 ,actionData.MutipleInterval*4 ,"-0.5|0|0" ,5);
            Special_8007_1(dt ,skillList ,16 ,actionData.MutipleInterval*4 ,"0.5|0|0" ,6);
		}
		protected void Special_80074(RuneSkillData dt, List<SubSkillBase> skillList){
			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			Special_8007_1(dt ,skillList ,0 ,actionData.MutipleInterval*0 ,"-0.5|0|0", 1);
            Special_8007_1(dt ,skillList ,0 ,actionData.MutipleInterval*0 ,"0.5|0|0" ,2);
			Special_8007_1(dt ,skillList ,-8 ,actionData.MutipleInterval*2 ,"-0.5|0|0" ,3);
            Special_8007_1(dt ,skillList ,8 ,actionData.MutipleInterval*2 ,"0.5|0|0" ,4);
			Special_8007_1(dt ,skillList ,-16 ,actionData.MutipleInterval*4 ,"-0.5|0|0" ,5);
            Special_8007_1(dt ,skillList ,16 ,actionData.MutipleInterval*4 ,"0.5|0|0" ,6);
		}
		/// <summary>
		/// Adds a fourth pair with yaw -24 and 24 after six intervals. With an interval of 0.1 the
		/// pairs start at 0, 0.2, 0.4 and 0.6.
		/// </summary>
		protected void Special_80075(RuneSkillData dt, List<SubSkillBase> skillList){
			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			Special_8007_1(dt ,skillList ,0 ,actionData.MutipleInterval*0 ,"-0.5|0|0", 1);
            Special_8007_1(dt ,skillList ,0 ,actionData.MutipleInterval*0 ,"0.5|0|0" ,2);
			Special_8007_1(dt ,skillList ,-8 ,actionData.MutipleInterval*2 ,"-0.5|0|0" ,3);
            Special_8007_1(dt ,skillList ,8 ,actionData.MutipleInterval*2 ,"0.5|0|0" ,4);
			Special_8007_1(dt ,skillList ,-16 ,actionData.MutipleInterval*4 ,"-0.5|0|0" ,5);
            Special_8007_1(dt ,skillList ,16 ,actionData.MutipleInterval*4 ,"0.5|0|0" ,6);
            Special_8007_1(dt ,skillList ,-24 ,actionData.MutipleInterval*6 ,"-0.5|0|0" ,7);
            Special_8007_1(dt ,skillList ,24 ,actionData.MutipleInterval*6 ,"0.5|0|0" ,8);
		}
		/// <summary>
		/// One shot of a pair. The offset string replaces RuneFxData.Position in PlayStartFx and
		/// also forms the id suffix.
		/// </summary>
		protected void Special_8007_1(RuneSkillData dt, List<SubSkillBase> skillList ,float angleY ,float delayTime ,string offset,int shotCount ){
				StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget( Vector3.up*angleY, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				skillList.Add(subSkillAction);

				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
				ParseAnimation(strBuilder ,dt.RuneFxData , shotCount  );
				// Only even shot counts write a sound line, so each pair writes one sound. For
				// example, shots 2, 4, 6 and 8 play it.
				if(shotCount%2 == 0)			
				ParseSound (strBuilder, dt.RuneFxData, 1);
				strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + offset + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );
				strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + dt.Speed + "," + dt.Distance + ", , , );\n");
				strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 10 + "|" + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 1, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				// The id suffix is the offset, not the shot count. Shots 1 and 3 both get SkillId
				// followed by "-0.5|0|0", and shots 2 and 4 share the "0.5|0|0" suffix.
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + offset ,strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfFlyBase (subSkillAction);
				subSkillAction.SetStartParam (delayTime);
		}
		/// <summary>
		/// Three explosions at z offsets 2, 4 and 6, written as "0|0|2" and so on. Each is delayed
		/// by 0, 1 and 2 times MutipleInterval.
		/// </summary>
		protected void Special_8008(RuneSkillData dt, List<SubSkillBase> skillList){
			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			Special_8008_1(dt ,skillList ,0 ,actionData.MutipleInterval*0 ,"0|0|"+2);
            Special_8008_1(dt ,skillList ,1 ,actionData.MutipleInterval*1 ,"0|0|"+4);
            Special_8008_1(dt ,skillList ,2 ,actionData.MutipleInterval*2 ,"0|0|"+6);
		}
		/// <summary>
		/// Unlike the fly helpers, this one writes the delay into the PlayStartFx line, in the slot
		/// before the scale, and does not call SetStartParam. The animation count is index+1, and
		/// only index 0 writes a sound line. The id suffix is the bare index, so "A8008" plus 0
		/// gives "A80080".
		/// </summary>
		protected void Special_8008_1(RuneSkillData dt, List<SubSkillBase> skillList ,int index, float delayTime ,string offset ){
				StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget( Vector3.zero, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				skillList.Add(subSkillAction);

				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
				ParseAnimation(strBuilder ,dt.RuneFxData , index+1  );
				if(index == 0)			
				ParseSound (strBuilder, dt.RuneFxData, 1);
				// The effect name is a literal. The offset string stands in for
				// RuneFxData.Position.
				strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + "ExplosionFireballPink" + ", " + offset +  ", 0, " + 
						"0, " + delayTime+ ", " + dt.FxScale + ");\n" );
				strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 1 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + index ,strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfBase (subSkillAction);
		}
		/// <summary>
		/// Three area hits with yaw -45, 0 and 45. Their shot counts are 1 to 3 and they have no
		/// delays.
		/// </summary>
		protected void Special_8010(RuneSkillData dt, List<SubSkillBase> skillList) {
            Special_8010_1(dt ,skillList ,-45,1);
		    Special_8010_1(dt ,skillList ,0,2);
            Special_8010_1(dt ,skillList ,45,3);
		}

		protected void Special_8010_1(RuneSkillData dt, List<SubSkillBase> skillList, float angleY , int shotCount) {
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget( Vector3.up*angleY, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			ParseAnimation(strBuilder ,dt.RuneFxData , shotCount  );
			ParseSound (strBuilder, dt.RuneFxData, 1);
			// The centre hit keeps the full scale and the side hits use 70 percent. An FxScale of
			// 2 writes 2 for the centre and 1.4 for the sides.
			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
					"0, 0, " + dt.FxScale*(angleY == 0?1:0.7f) + ");\n" );

			strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 1 + ");\n");
			strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "_" + shotCount ,strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfBase (subSkillAction);
		}

		/// <summary>
		/// Single fly shot with a collider mask without 10, and a hit that writes 999. The perf is
		/// SkillPerfFlyBase.
		/// </summary>
		protected void Special_8011(RuneSkillData dt, List<SubSkillBase> skillList ){
		StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget( Vector3.zero, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				skillList.Add(subSkillAction);

				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

				ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
				ParseSound (strBuilder, dt.RuneFxData, 1);
				strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );
				strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + dt.Speed + "," + dt.Distance + ", , , );\n");
				strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "0" ,strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfFlyBase (subSkillAction);
		}
		/// <summary>
		/// Three fly shots with no yaw, started 0, 0.3 and 0.6 apart through SetStartParam. Their
		/// ids end in _1, _2 and _3.
		/// </summary>
		protected void Special_8012(RuneSkillData dt, List<SubSkillBase> skillList ){
			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
			Special_8012_1(dt ,skillList ,0 ,1);
            Special_8012_1(dt ,skillList ,0.3f ,2);
            Special_8012_1(dt ,skillList ,0.6f ,3);

		}
		/// <summary>
		/// Same script as the Special_8004_1 shots but without a yaw. The delay arrives as a fixed
		/// argument rather than from MutipleInterval.
		/// </summary>
		protected void Special_8012_1(RuneSkillData dt, List<SubSkillBase> skillList,  float delayTime,int shotCount ){
			StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget( Vector3.zero, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				skillList.Add(subSkillAction);

				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
				ParseAnimation(strBuilder ,dt.RuneFxData , shotCount  );
				ParseSound (strBuilder, dt.RuneFxData, 1);
				strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );
				strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + dt.Speed + "," + dt.Distance + ", , , );\n");
				strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 10 + "|" + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 1, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "_" + shotCount ,strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfFlyBase (subSkillAction);
			subSkillAction.SetStartParam (delayTime);
		}
		/// <summary>
		/// A parent projectile with SkillPerfFlyCurveFollow and a SetUITab line. It hands off to
		/// four missile children that are never added to skillList. ParseCastFx is called after the
		/// sound, so its lines come before PlayStartFx.
		/// </summary>
		protected void Special_8013(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget( Vector3.zero, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
				ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
				ParseSound (strBuilder, dt.RuneFxData, 1);
				ParseCastFx(strBuilder ,dt );
				strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );
				strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + dt.Speed + "," + dt.Distance + ", , , );\n");
				strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 10 + "|" + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
		// The tab name is a literal string passed to SetUITab.
		strBuilder.Append("SetUITab(103, , , , , Rune_7001_004_0);\n");
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "_0" ,strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfFlyCurveFollow (subSkillAction);

			// The children's yaws are -2, 2, -3 and 3 and their delays 0, 0.3, 0.6 and 0.9. The
			// array order below is subSkill, subSkill_3, subSkill_2, subSkill_4, so the array
			// lists delays 0, 0.6, 0.3 and 0.9.
			SubSkillBase subSkill = Special_8013_sub(dt ,-2 ,0 ,1,"-0.25|0|0"  );
			SubSkillBase subSkill_2 = Special_8013_sub(dt ,2 ,0.3f,3,"0.25|0|0"  );

			SubSkillBase subSkill_3 = Special_8013_sub(dt ,-3 ,0.6f,2,"-0.5|0|0" );
			SubSkillBase subSkill_4 = Special_8013_sub(dt ,3 ,0.9f,4,"0.5|0|0"  );
			subSkillAction.SetNextSkill(new SubSkillBase[]{subSkill,subSkill_3,subSkill_2,subSkill_4});
		}
		/// <summary>
		/// Builds and returns a child instead of adding it to a list, so the caller decides where
		/// it goes. PlaySound uses the child's own delay and ends with 2. The effect is
		/// RocketMissilePink at 1.5 times FxScale, written at the given offset. PlayCurveFollow
		/// flies at twice dt.Speed, so a Speed of 10 writes 20. The ids end in "_0" followed by
		/// shotCount, such as "_03".
		/// </summary>
		protected SubSkillBase Special_8013_sub(RuneSkillData dt, float angle,float delayTime ,int shotCount ,string offset){
			StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget( Vector3.up*angle, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				strBuilder.Append("PlaySound(100, " + delayTime + ", , , ," + dt.RuneFxData.FxSound + ", 1, 2);\n");
				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
				strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + "RocketMissilePink" + ", " + offset + ", 0, " +
									"0, " + delayTime + ", " + dt.FxScale*1.5f + ");\n" );
				strBuilder.Append("PlayCurveFollow(103, , , , , " + 6 + "," + dt.Speed*2 + "," + dt.Distance + ", , , );\n");
				strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 12 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
				// The hit effect slot is a literal here, not RuneFxData.Hit.
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 1, " + "FireBall_new01_explision" + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "_0" + shotCount ,strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfFlyBase (subSkillAction);
				return subSkillAction;
		}
		/// <summary>
		/// Builds the same script as Special_2001: animation, sound, start effect with dt.Duration
		/// and the extra 1, the four-value collider and HitTarget_FireSprint, with
		/// SkillPerfSpecial_Sprint.
		/// </summary>
		protected void Special_8014(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget( Vector3.zero, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				skillList.Add(subSkillAction);

				ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
				ParseSound (strBuilder, dt.RuneFxData, 1);

				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

				strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 1, " + 
						dt.Duration + ", 0, 1, " + dt.FxScale + ");\n" );

				strBuilder.Append("CheckCollider(103, , , , , " + 2 + ", " + 10 + "|" + 12 + "|" + 13 + "|" + 16 + ", 0, 0.3" + ", 0.1" + ", 0);\n");
				strBuilder.Append("HitTarget_FireSprint(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, dt.SkillId + "0",strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfSpecial_Sprint (subSkillAction);
		}
		/// <summary>
		/// Builds the parent of a fan, adds it to skillList and returns it so that the caller can
		/// attach children. The perf is SkillPerfSpecialInverseDivision. The parent's hit writes 1
		/// in the slot where the 8016 children write 999.
		/// </summary>
		protected SubSkillBase Special_8015_Parent(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget( Vector3.zero, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				skillList.Add(subSkillAction);
				subSkillAction.SetSkillTarget(target);
				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
				ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
				ParseSound (strBuilder, dt.RuneFxData, 1);
				strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );
				strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + dt.Speed + "," + dt.Distance + ", , , );\n");
				strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 10 + "|" + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 1, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "_0" ,strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfSpecialInverseDivision (subSkillAction);
				return subSkillAction;
		}
		/// <summary>
		/// Builds one fan child into nextSkillList. Only the child called with playSound true
		/// writes a sound line. Each child runs ParseCastFx, uses half of FxScale and flies four
		/// times dt.Distance, so a Distance of 5 writes 20. Every child gets the same id suffix
		/// "_1".
		/// </summary>
		protected void Special_8015_Sub(RuneSkillData dt, List<SubSkillBase> nextSkillList ,float eulerY, bool playSound = false){
			StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget(  Vector3.up*eulerY, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
		
				if(playSound){
            		ParseSound (strBuilder, dt.RuneFxData, 1);
				}
				ParseCastFx(strBuilder ,dt );
				strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale*0.5f + ");\n" );
				strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + dt.Speed + "," + dt.Distance*4 + ", , , );\n");
				strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 10 + "|" + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 1, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "_1" ,strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfFlyBase (subSkillAction);
				nextSkillList.Add(subSkillAction);
		}
		/// <summary>
		/// A fan of three at yaw -30, 0 and 30. Only the first child writes the sound, and the list
		/// is passed to the parent as its next skills.
		/// </summary>
		protected void Special_80151(RuneSkillData dt, List<SubSkillBase> skillList){
			SubSkillBase parent = Special_8015_Parent(dt ,skillList);
			List<SubSkillBase> nextList = new List<SubSkillBase>();
			Special_8015_Sub(dt ,nextList ,-30 ,true);
			Special_8015_Sub(dt ,nextList ,0 ,false);
			Special_8015_Sub(dt ,nextList ,30 ,false);
			parent.SetNextSkill(nextList.ToArray());
		}
		/// <summary>
		/// A fan of four, 30 degrees apart, from -45 to 45.
		/// </summary>
		protected void Special_80152(RuneSkillData dt, List<SubSkillBase> skillList){
			SubSkillBase parent = Special_8015_Parent(dt ,skillList);
			List<SubSkillBase> nextList = new List<SubSkillBase>();
			Special_8015_Sub(dt ,nextList ,-45 ,true);
			Special_8015_Sub(dt ,nextList ,-15 ,false);
			Special_8015_Sub(dt ,nextList ,15 ,false);
			Special_8015_Sub(dt ,nextList ,45 ,false);
			parent.SetNextSkill(nextList.ToArray());
		}
		/// <summary>
		/// A fan of five from -60 to 60 in 30-degree steps.
		/// </summary>
		protected void Special_80153(RuneSkillData dt, List<SubSkillBase> skillList){
			SubSkillBase parent = Special_8015_Parent(dt ,skillList);
			List<SubSkillBase> nextList = new List<SubSkillBase>();
			Special_8015_Sub(dt ,nextList ,-60,true);
			Special_8015_Sub(dt ,nextList ,-30,false);
			Special_8015_Sub(dt ,nextList ,0 ,false);
			Special_8015_Sub(dt ,nextList ,30 ,false);
			Special_8015_Sub(dt ,nextList ,60,false);
			parent.SetNextSkill(nextList.ToArray());
		}
		/// <summary>
		/// A fan of six from -75 to 75 in 30-degree steps.
		/// </summary>
		protected void Special_80154(RuneSkillData dt, List<SubSkillBase> skillList){
			SubSkillBase parent = Special_8015_Parent(dt ,skillList);
			List<SubSkillBase> nextList = new List<SubSkillBase>();
			Special_8015_Sub(dt ,nextList ,-75 ,true);
			Special_8015_Sub(dt ,nextList ,-45,false);
			Special_8015_Sub(dt ,nextList ,-15 ,false);
			Special_8015_Sub(dt ,nextList ,15 ,false);
			Special_8015_Sub(dt ,nextList ,45 ,false);
			Special_8015_Sub(dt ,nextList ,75,false);
			parent.SetNextSkill(nextList.ToArray());
		}
		/// <summary>
		/// A fan of seven from -90 to 90 in 30-degree steps.
		/// </summary>
		protected void Special_80155(RuneSkillData dt, List<SubSkillBase> skillList){
			SubSkillBase parent = Special_8015_Parent(dt ,skillList);
			List<SubSkillBase> nextList = new List<SubSkillBase>();
			Special_8015_Sub(dt ,nextList ,-90 ,true );
			Special_8015_Sub(dt ,nextList ,-60,false);
			Special_8015_Sub(dt ,nextList ,-30,false);
			Special_8015_Sub(dt ,nextList ,0 ,false);
			Special_8015_Sub(dt ,nextList ,30 ,false);
			Special_8015_Sub(dt ,nextList ,60,false);
			Special_8015_Sub(dt ,nextList ,90,false);
			parent.SetNextSkill(nextList.ToArray());
		}

		/// <summary>
		/// Parent of a ring. It adds itself to skillList, runs ParseCastFx as well as animation and
		/// sound, and uses SkillPerfSpecialDivision. It is returned so that the caller can attach
		/// the ring children.
		/// </summary>
		protected SubSkillBase Special_8016_Parent(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget( Vector3.zero, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				skillList.Add(subSkillAction);

				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

				ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
				ParseSound (strBuilder, dt.RuneFxData, 1);
				ParseCastFx(strBuilder ,dt );
				strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );
				strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + dt.Speed + "," + dt.Distance + ", , , );\n");
				strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 10 + "|" + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 1, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "_0" ,strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfSpecialDivision (subSkillAction);
				return subSkillAction;
		}
		/// <summary>
		/// One ring child. It uses the literal effect NovaMissileSmallBlue at 70 percent of
		/// FxScale, with the parent's speed and distance unscaled. Its hit writes 999. Like the
		/// 8015 children, every child gets the suffix "_1", and only the playSound child writes a
		/// sound line.
		/// </summary>
		protected void Special_8016_Sub(RuneSkillData dt, List<SubSkillBase> nextSkillList ,float eulerY, bool playSound = false){
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget( Vector3.up*eulerY, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;
	
			if(playSound){
            		ParseSound (strBuilder, dt.RuneFxData, 1);
			}
			ParseCastFx(strBuilder ,dt );
			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + "NovaMissileSmallBlue" + ", " + dt.RuneFxData.Position + ", 0, " + 
					"0, 0, " + dt.FxScale*0.7f + ");\n" );
			strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + dt.Speed + "," + dt.Distance + ", , , );\n");
			strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 10 + "|" + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
			strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "_1" ,strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfFlyBase (subSkillAction);
			nextSkillList.Add(subSkillAction);
		}
		/// <summary>
		/// Four children at 45 + 90*i, which gives 45, 135, 225 and 315. Only i equal to 0 passes
		/// playSound true.
		/// </summary>
		protected void Special_80161(RuneSkillData dt, List<SubSkillBase> skillList){
			SubSkillBase parent = Special_8016_Parent(dt ,skillList);
			List<SubSkillBase> nextList = new List<SubSkillBase>();
			for (int i = 0; i < 4; i++)
			{
				if(i==0){
					Special_8016_Sub(dt ,nextList ,45 + 90*i,true);
				}else{
					Special_8016_Sub(dt ,nextList ,45 + 90*i );
				}
			}
			parent.SetNextSkill(nextList.ToArray());
		}
		/// <summary>
		/// Six children at 30 + 60*i, from 30 to 330.
		/// </summary>
		protected void Special_80162(RuneSkillData dt, List<SubSkillBase> skillList){
			SubSkillBase parent = Special_8016_Parent(dt ,skillList);
			List<SubSkillBase> nextList = new List<SubSkillBase>();
			for (int i = 0; i < 6; i++)
			{
				if(i==0){
					Special_8016_Sub(dt ,nextList ,30 + 60*i,true);
				}else{
					Special_8016_Sub(dt ,nextList ,30 + 60*i );
				}
			}
			parent.SetNextSkill(nextList.ToArray());
		}
		/// <summary>
		/// Eight children at 22.5 + 45*i, from 22.5 to 337.5.
		/// </summary>
		protected void Special_80163(RuneSkillData dt, List<SubSkillBase> skillList){
			SubSkillBase parent = Special_8016_Parent(dt ,skillList);
			List<SubSkillBase> nextList = new List<SubSkillBase>();
			for (int i = 0; i < 8; i++){
				if(i==0){
					Special_8016_Sub(dt ,nextList ,22.5f + 45*i ,true);
				}else{
					Special_8016_Sub(dt ,nextList ,22.5f + 45*i );
				}
			}
			parent.SetNextSkill(nextList.ToArray());
		}
		/// <summary>
		/// Ten children at 18 + 36*i, from 18 to 342.
		/// </summary>
		protected void Special_80164(RuneSkillData dt, List<SubSkillBase> skillList){
			SubSkillBase parent = Special_8016_Parent(dt ,skillList);
			List<SubSkillBase> nextList = new List<SubSkillBase>();
			for (int i = 0; i < 10; i++)
			{
				if(i==0){
					Special_8016_Sub(dt ,nextList ,18 + 36*i ,true);
				}else{
					Special_8016_Sub(dt ,nextList ,18 + 36*i );
				}
			}
			parent.SetNextSkill(nextList.ToArray());
		}
		/// <summary>
		/// Twelve children at 15 + 30*i, from 15 to 345. The offset always keeps the ring half a
		/// step away from yaw 0.
		/// </summary>
		protected void Special_80165(RuneSkillData dt, List<SubSkillBase> skillList){
			SubSkillBase parent = Special_8016_Parent(dt ,skillList);
			List<SubSkillBase> nextList = new List<SubSkillBase>();
			for (int i = 0; i < 12; i++)
			{
				if(i==0){
					Special_8016_Sub(dt ,nextList ,15 + 30*i,true );
				}else{
					Special_8016_Sub(dt ,nextList ,15 + 30*i );
				}
			}
			parent.SetNextSkill(nextList.ToArray());
		}
		/// <summary>
		/// Fly shot with collider first argument 2, ending 0.5, 0 and 0. The hit writes 999. The
		/// perf is SkillPerfSpecial_NextSkill, with no child attached. The id ends in "1".
		/// </summary>
		protected void Special_8017(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget( Vector3.zero, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				skillList.Add(subSkillAction);

				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

				ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
				ParseSound (strBuilder, dt.RuneFxData, 1);
				strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );
				strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + dt.Speed + "," + dt.Distance + ", , , );\n");
				strBuilder.Append( "CheckCollider(103, , , , , " + 2 + ", " + 12 + "|" + 13 + ", 0, 0.5" + ", 0" + ", " + 0 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "1" ,strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfSpecial_NextSkill (subSkillAction);
		}
		/// <summary>
		/// Same as Special_8017 except that PlayFly's first literal is 7 instead of 1 and the perf
		/// is SkillPerfFlyBase.
		/// </summary>
		protected void Special_8018(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget( Vector3.zero, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				skillList.Add(subSkillAction);

				SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

				ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
				ParseSound (strBuilder, dt.RuneFxData, 1);
				strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );
				strBuilder.Append("PlayFly(103, , , , , " + 7 + "," + dt.Speed + "," + dt.Distance + ", , , );\n");
				strBuilder.Append( "CheckCollider(103, , , , , " + 2 + ", " + 12 + "|" + 13 + ", 0, 0.5" + ", 0" + ", " + 0 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "1" ,strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfFlyBase (subSkillAction);
		}
		/// <summary>
		/// Three sub-skills. The main one issues BuffFly with speed and distance and uses
		/// SkillPerfFly_NoSub. A second one only plays Fireball_new02_1 and flies, with no collider
		/// or hit, and is added to skillList as a separate top-level entry. A third one explodes
		/// with Fireball_new02_2 and hits, and is attached only as the main one's next skill. Ids
		/// end in 0, 1 and 2.
		/// </summary>
		protected void Special_8019(RuneSkillData dt, List<SubSkillBase> skillList){
			StringBuilder strBuilder = new StringBuilder();
				SubSkillBase subSkillAction = new SubSkillBase();
				SkillTarget target = new SkillTarget( Vector3.zero, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction.SetSkillTarget(target);
				skillList.Add(subSkillAction);

				ParseAnimation(strBuilder ,dt.RuneFxData , 1  );
				ParseSound (strBuilder, dt.RuneFxData, 1);
				strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );
				strBuilder.Append("BuffFly(103, , , , , " + dt.Speed + "," + dt.Distance + ");\n");
				strBuilder.Append( "CheckCollider(103, , , , , " + 2 + ", " + 12 + "|" + 13 + ", 0, 0.5" + ", 0" + ", " + 0 + ");\n");
				strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "0" ,strBuilder.ToString());
				subSkillAction.SkillPerf = new SkillPerfFly_NoSub (subSkillAction);
			StringBuilder strBuilder_sub = new StringBuilder();
				SubSkillBase subSkillAction_sub = new SubSkillBase();
				SkillTarget target_sub = new SkillTarget( Vector3.zero, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction_sub.SetSkillTarget(target_sub);
				strBuilder_sub.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + "Fireball_new02_1" + ", " + dt.RuneFxData.Position + ", 0, " + 
						"0, 0, " + dt.FxScale + ");\n" );
				strBuilder_sub.Append("PlayFly(103, , , , , " + 1 + "," + dt.Speed + "," + dt.Distance + ", , , );\n");
				subSkillAction_sub.Init (dt.SkillId, _ownerId + dt.SkillId + "1" ,strBuilder_sub.ToString());
				subSkillAction_sub.SkillPerf = new SkillPerfBase (subSkillAction_sub);
				skillList.Add(subSkillAction_sub);

			StringBuilder strBuilder_subSkill = new StringBuilder();
				SubSkillBase subSkillAction_subSkill = new SubSkillBase();
				SkillTarget target_subSkill = new SkillTarget( Vector3.zero, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
				subSkillAction_subSkill.SetSkillTarget(target_subSkill);
				// The position is written as 0|0|0 from three concatenated zeros. The value 2
				// takes the slot that other recipes fill with a duration.
				strBuilder_subSkill.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + "Fireball_new02_2" + ", " + 0+"|"+0+"|"+0 + ", 0, " + 
						2 + ", 0, " + dt.FxScale + ");\n" );
				strBuilder_subSkill.Append( "CheckCollider(103, , , , , " + 2 + ", " + 12 + "|" + 13 + ", 0, 0.5" + ", 0" + ", " + 0 + ");\n");
				strBuilder_subSkill.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
				subSkillAction_subSkill.Init (dt.SkillId, _ownerId + dt.SkillId + "2" ,strBuilder_subSkill.ToString());
				subSkillAction_subSkill.SkillPerf = new SkillPerfSpecial_NextSkill (subSkillAction_subSkill);

			subSkillAction.SetNextSkill(new SubSkillBase[]{subSkillAction_subSkill});
		}

		/// <summary>
		/// Three identical fly shots with no yaw and no delay. Only shot counts and ids _1 to _3
		/// tell them apart.
		/// </summary>
		protected void Special_8020(RuneSkillData dt, List<SubSkillBase> skillList){
			Special_8020_1(dt ,skillList ,1);
		    Special_8020_1(dt ,skillList ,2);
            Special_8020_1(dt ,skillList ,3);
		}

		/// <summary>
		/// PlayFly's first literal is 8. Only shot 1 writes a sound line. The hit writes 999, and
		/// no SetStartParam is called, so the start delay is not set here.
		/// </summary>
		protected void Special_8020_1(RuneSkillData dt, List<SubSkillBase> skillList ,int shotCount) {
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget( Vector3.zero, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			ParseAnimation(strBuilder ,dt.RuneFxData , shotCount  );
			if(shotCount ==1)
			ParseSound (strBuilder, dt.RuneFxData, 1);
			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + dt.RuneFxData.Projectile + ", " + dt.RuneFxData.Position + ", 0, " + 
					"0, 0, " + dt.FxScale + ");\n" );
			strBuilder.Append("PlayFly(103, , , , , " + 8 + "," + dt.Speed + "," + dt.Distance + ", , , );\n");
			strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 10 + "|" + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
			strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 999, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "_" + shotCount ,strBuilder.ToString());
			subSkillAction.SkillPerf = new SkillPerfFlyBase (subSkillAction);
		}
		/// <summary>
		/// Three shots through Special_8021_1, each with a yaw from RandomTool.Range(-5f, 5f). The
		/// yaw is drawn when the skill is built, so it stays fixed for that build and changes only
		/// when the recipe runs again.
		/// </summary>
		protected void Special_80211(RuneSkillData dt, List<SubSkillBase> skillList ){
            for (int i = 0; i < 3; i++)
            {
                Special_8021_1(dt ,skillList ,i+1 ,RandomTool.Range (-5f,5f));
            }
		}
		/// <summary>
		/// Four randomly yawed shots. Their start delays are 0, 0.15, 0.3 and 0.45.
		/// </summary>
		protected void Special_80212(RuneSkillData dt, List<SubSkillBase> skillList ){
            for (int i = 0; i < 4; i++)
            {
                Special_8021_1(dt ,skillList ,i+1 ,RandomTool.Range (-5f,5f));
            }
		}
		/// <summary>
		/// Five randomly yawed shots, the last starting at 0.6.
		/// </summary>
		protected void Special_80213(RuneSkillData dt, List<SubSkillBase> skillList ){
            for (int i = 0; i < 5; i++)
            {
                Special_8021_1(dt ,skillList ,i+1 ,RandomTool.Range (-5f,5f));
            }
		}
		/// <summary>
		/// Six randomly yawed shots, the last starting at 0.75.
		/// </summary>
		protected void Special_80214(RuneSkillData dt, List<SubSkillBase> skillList ){
            for (int i = 0; i < 6; i++)
            {
                Special_8021_1(dt ,skillList ,i+1 ,RandomTool.Range (-5f,5f));
            }
		}
		/// <summary>
		/// Seven randomly yawed shots, the last starting at 0.9.
		/// </summary>
		protected void Special_80215(RuneSkillData dt, List<SubSkillBase> skillList ){
            for (int i = 0; i < 7; i++)
            {
                Special_8021_1(dt ,skillList ,i+1 ,RandomTool.Range (-5f,5f));
            }
		}
		/// <summary>
		/// One shot of a random spread. It uses the literal effect NovaMissileSmallFire and a hit
		/// that writes 1. The yaw comes in as eulerY, and the id suffix is "_" followed by
		/// shotCount.
		/// </summary>
		protected void Special_8021_1(RuneSkillData dt, List<SubSkillBase> skillList, int shotCount ,float eulerY) {
			StringBuilder strBuilder = new StringBuilder();
			SubSkillBase subSkillAction = new SubSkillBase();
			SkillTarget target = new SkillTarget( Vector3.up*eulerY, Vector3.zero,  "0"  , (SkillTargetEnum)dt.RuneFxData.SkillTarget, false );
			subSkillAction.SetSkillTarget(target);
			skillList.Add(subSkillAction);

			SpecialRuneData actionData = dt.ActionData as SpecialRuneData;

			ParseAnimation(strBuilder ,dt.RuneFxData , shotCount  );
			ParseSound (strBuilder, dt.RuneFxData, 1);
			strBuilder.Append("PlayStartFx(100, " + dt.RuneFxData.FxDelay + ", , , , " + "NovaMissileSmallFire" + ", " + dt.RuneFxData.Position + ", 0, " + 
					"0, 0, " + dt.FxScale + ");\n" );
			strBuilder.Append("PlayFly(103, , , , , " + 1 + "," + dt.Speed + "," + dt.Distance + ", , , );\n");
			strBuilder.Append( "CheckCollider(103, , , , , " + 1 + ", " + 10 + "|" + 12 + "|" + 13 + ", 0, 999" + ", 0" + ", " + 0 + ");\n");
			strBuilder.Append("HitTarget(103, , , , ," + (int)dt.DamageType + "," + (dt.Damage) + ", 1, " + dt.RuneFxData.Hit + ", " + dt.Thrust + ");\n");
			subSkillAction.Init (dt.SkillId, _ownerId + dt.SkillId + "_" + shotCount ,strBuilder.ToString());
			subSkillAction.SkillPerf=  new SkillPerfFlyBase (subSkillAction);
			// Shots are staggered by 0.15 per count. shotCount 1 starts at 0 and shotCount 4 at
			// 0.45, computed as (4-1)*0.15.
			subSkillAction.SetStartParam ((shotCount-1)*0.15f);
		}
#endregion

}
