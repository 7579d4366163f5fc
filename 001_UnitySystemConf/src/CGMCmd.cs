	/// <summary>
	/// Holds process-wide display and gameplay switches as static flags, all starting on, and
	/// toggles them from text commands. ProcCmd compares the whole input against a fixed set of
	/// command strings. A match flips exactly one flag and returns true; anything else leaves every
	/// flag untouched and returns false. Because the flags are static, every reader sees a change
	/// at once, and sending the same command twice restores the earlier value.
	/// </summary>
	public class CGMCmd
	{
        public static bool s_ComTextON = true;
        public static bool s_ComEffON = true;
        public static bool s_HPTextON = true;
        public static bool s_SoundON = true;
        public static bool s_EffectON = true;
        public static bool s_ShowSkillName = true;
        public static bool s_BulletRes = true;
        public static bool s_EnableDropItem = true;
        public static bool s_EnableKillEff = true;
        public static bool s_EnableBurnBody = true;
        public static bool s_EnableFullScr = true;
        public static bool s_EnableChangeL = true;
        public static bool ProcCmd(string text)
        {
            if (text == "@CombText")
            {
                s_ComTextON = !s_ComTextON;
                return true;
            }
            else if (text=="@CombEff")
            {
                s_ComEffON = !s_ComEffON;
                return true;
            }
            else if(text=="@HPText")
            {
                s_HPTextON = !s_HPTextON;
                return true;
            }
            else if (text == "@Sound")
            {
                s_SoundON = !s_SoundON;
                return true;
            }
            else if (text == "@FightEff")
            {
                s_EffectON = !s_EffectON;
                return true;
            }
            else if(text == "@ShowSkillName")
            {
                s_ShowSkillName = !s_ShowSkillName;
                return true;
            }
            else if(text == "@BulletRes")
            {
                s_BulletRes = !s_BulletRes;
                return true;
            }
            else if(text == "@DropItem")
            {
                s_EnableDropItem = !s_EnableDropItem;
                return true;
            }
            else if(text == "@KillEff")
            {
                s_EnableKillEff = !s_EnableKillEff;
                return true;
            }
            else if(text == "@FullScr")
            {
                s_EnableFullScr = !s_EnableFullScr;
                return true;
            }
            else if(text == "@ChangeL")
            {
                s_EnableChangeL = !s_EnableChangeL;
                return true;
            }
            return false;
        }
	}
