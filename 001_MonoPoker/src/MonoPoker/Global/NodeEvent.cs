/*
 * Defines public string constants grouped by region, with no other state or logic; since constants
 * are static, they are read through the type name.
 */
using System;

namespace MonoPoker.Global
{
    public class NodeEvent
    {
        public NodeEvent() { }

        #region BountySpecificEvents
        /// <summary>
        /// Because these are const, their values are copied into any compiled code that reads them,
        /// so changing one means rebuilding that code.
        /// </summary>
        public const String bountyMessage = "bountyMessage";
        public const String bountyLevel = "bountyLevel";
        #endregion

        #region MoneyBagSpecificEvents
        public const String moneyBagStart = "moneyBagStart";
        public const String moneyBagEnd = "moneyBagEnd";
        public const String moneyBagCriteriaData = "moneyBagCriteriaData";
        public const String moneyBagMessage = "moneyBagMessage";
        #endregion

        #region BBJSpecificEvents
        public const String bbjUpdate = "bbjUpdate";
        public const String bbjPrize = "bbjPrize";
        #endregion

        #region Others
        /// <summary>
        /// Unlike most fields here, this value differs from its field name.
        /// </summary>
        public const String crateEnable = "crateEnableData";
        public const String levelUpdate = "levelUpdate";
        public const String bonusCredit = "bonusCredit";
        /// <summary>
        /// The field name is capitalized, but its value starts lowercase.
        /// </summary>
        public const String ContestNotificationCount = "contestNotificationCount";
        public const String contestsData = "contestsData";
        public const String rgUpdate = "rgUpdate";
        #endregion
    }
}
