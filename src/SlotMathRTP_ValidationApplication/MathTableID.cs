/*
 * Numbers the math tables a game bet can use: ten base game tables 0 to 9, ten free spin tables 10
 * to 19, and one bonus table at 100.
 */
namespace SlotMathRTP_ValidationApplication
{
    internal static class Definition
    {   
        /// <summary>
        /// Math Table ID for declear the game bet table
        /// </summary>
        public enum MathTableID
        {
            BASE_GAME_0 = 0,
            BASE_GAME_1 = 1,
            BASE_GAME_2 = 2,
            BASE_GAME_3 = 3,
            BASE_GAME_4 = 4,
            BASE_GAME_5 = 5,
            BASE_GAME_6 = 6,
            BASE_GAME_7 = 7,
            BASE_GAME_8 = 8,
            BASE_GAME_9 = 9,

            /// <summary>
            /// FREE_SPIN_n equals 10 + n, so FREE_SPIN_3 is 13.
            /// </summary>
            FREE_SPIN_0 = 10,
            FREE_SPIN_1 = 11,
            FREE_SPIN_2 = 12,
            FREE_SPIN_3 = 13,
            FREE_SPIN_4 = 14,
            FREE_SPIN_5 = 15,
            FREE_SPIN_6 = 16,
            FREE_SPIN_7 = 17,
            FREE_SPIN_8 = 18,
            FREE_SPIN_9 = 19,

            /// <summary>
            /// Values 20 to 99 are unassigned, so casting such an int yields an unnamed
            /// MathTableID.
            /// </summary>
            BONUS_GAME_1 = 100,
        }
    }
}
