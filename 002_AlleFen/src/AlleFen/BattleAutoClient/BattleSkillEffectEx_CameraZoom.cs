/*
 * Zooms the screen while the effect acts. OnAct parses the table row's EffectResource as an
 * invariant-culture float and registers it under the attacker's charID, and OnDestroy removes the
 * zoom under that id.
 */
using UnityEngine;

namespace AlleFen.BattleAutoClient
{
	[System.Serializable]
	public class BattleSkillEffectEx_CameraZoom : BattleSkillEffectEx_Base {

        public BattleSkillEffectEx_CameraZoom(BattleExCharacter attacker, SkillIndentify skillIndentify, int effectid, float delay) : base(attacker, skillIndentify, effectid, delay)
        {
            // Set after the base constructor has run Initialize, so it replaces the table
            // LifeTime. The zoom is held for 999 scaled seconds unless the effect is destroyed
            // earlier.
            lifeTime = 999f;
        }

        public override void OnAct()
        {
            base.OnAct();

			if(mAttacker == null || mAttacker.IsDead()){
				return ;
			}

            float zoomlevel = 1f;
            // A value such as "1.5" becomes the zoom level. An invalid or unparsable value leaves
            // no zoom registered.
            if (TABLE.IsInvalid(tableSkillEffect.EffectResource) || !float.TryParse(tableSkillEffect.EffectResource, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out zoomlevel))
            {
                return;
            }
			
			CameraEffectManager.Instance.AddScreenZoom(mAttacker.mCharData.charID, zoomlevel);
        }

        public override void OnDestroy()
        {
			if (mAttacker != null)
			{
				CameraEffectManager.Instance.RemoveScreenZoom(mAttacker.mCharData.charID);
			}
			base.OnDestroy();
		}
	}
}
