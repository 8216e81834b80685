/*
 * Defines animation effect kinds and animation identifiers. SEND_ITEM_1 to SEND_ITEM_15 take the
 * values 0 to 14 implicitly, and the emoji entries start at 0x0f, which is 15. As a result, all 23
 * AnimationType values stay distinct and consecutive.
 */
namespace MonoPoker.Animations
{
    public enum AnimationEffectType
    {
        ROTATE,
        ANGLE,
        FLIP,
        LINEAR,
        SPIN
    }

    public enum AnimationType
    {
        SEND_ITEM_1,
        SEND_ITEM_2,
        SEND_ITEM_3,
        SEND_ITEM_4,
        SEND_ITEM_5,
        SEND_ITEM_6,
        SEND_ITEM_7,
        SEND_ITEM_8,
        SEND_ITEM_9,
        SEND_ITEM_10,
        SEND_ITEM_11,
        SEND_ITEM_12,
        SEND_ITEM_13,
        SEND_ITEM_14,
        SEND_ITEM_15,

        EMOJI_ANIM1 = 0x0f,
        EMOJI_ANIM2 = 0x10,
        EMOJI_ANIM3 = 0x11,
        EMOJI_ANIM4 = 0x12,
        EMOJI_ANIM5 = 0x13,
        EMOJI_ANIM6 = 0x14,
        EMOJI_ANIM7 = 0x15,
        EMOJI_ANIM8 = 0x16,
    }
}
