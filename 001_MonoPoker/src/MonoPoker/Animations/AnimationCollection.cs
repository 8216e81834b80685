/*
 * Maps each AnimationType to the assets and timing used to play it: frame drawable ids, a single
 * moving image, a motion effect, a frame rate and a duration. Each lookup is a chain of equality
 * checks, so a type without its own branch falls to a default, which is the hand grenade set for
 * both image methods. GetAnimImages resolves frames by formatting a resource-name pattern with
 * 1-based indices, and AnimationsContainer caches those arrays so the lookups happen once per
 * type. GetAnimType and GetSendItemAnimType turn numeric ids into enum values by an offset.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Widget;

namespace MonoPoker.Animations
{
    public class AnimationCollection
    {
        /// <summary>
        /// Returns one drawable id per frame in playback order. The array length is the frame
        /// count, which is fixed per type below.
        /// </summary>
        public static int[] GetAnimImages(AnimationType animType, Context context)
        {
            // Starts empty, but every branch below replaces it, the final else included, so the
            // method never returns an empty array.
            int[] datas = new int[0];
            string keyPrefix = string.Empty;
            if (animType.Equals(AnimationType.EMOJI_ANIM1))
            {
                // Each frame count must match the number of drawables named with the prefix,
                // because every index is resolved by name.
                datas = new int[35];
                keyPrefix = "emoji_1_{0}";
            }
            else if (animType.Equals(AnimationType.EMOJI_ANIM2))
            {
                datas = new int[8];
                keyPrefix = "emoji_2_{0}";
            }
            else if (animType.Equals(AnimationType.EMOJI_ANIM3))
            {
                datas = new int[20];
                keyPrefix = "emoji_3_{0}";
            }
            else if (animType.Equals(AnimationType.EMOJI_ANIM4))
            {
                datas = new int[4];
                keyPrefix = "emoji_4_{0}";
            }

            else if (animType.Equals(AnimationType.EMOJI_ANIM5))
            {
                datas = new int[22];
                keyPrefix = "emoji_5_{0}";
            }
            else if (animType.Equals(AnimationType.EMOJI_ANIM6))
            {
                datas = new int[12];
                keyPrefix = "emoji_6_{0}";
            }
            else if (animType.Equals(AnimationType.EMOJI_ANIM7))
            {
                datas = new int[4];
                keyPrefix = "emoji_7_{0}";
            }
            else if (animType.Equals(AnimationType.EMOJI_ANIM8))
            {
                datas = new int[27];
                keyPrefix = "emoji_8_{0}";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_1))
            {
                datas = new int[44];
                keyPrefix = "send_egg_{0}";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_2))
            {
                datas = new int[90];
                keyPrefix = "send_thumbs_{0}";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_3))
            {
                datas = new int[31];
                keyPrefix = "send_axe_{0}";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_4))
            {
                datas = new int[40];
                keyPrefix = "send_donkey_{0}";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_5))
            {
                datas = new int[45];
                keyPrefix = "send_heart_{0}";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_6))
            {
                datas = new int[50];
                keyPrefix = "send_beer_{0}";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_7))
            {
                datas = new int[25];
                keyPrefix = "send_kiss_{0}";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_8))
            {
                datas = new int[14];
                keyPrefix = "send_heel_{0}";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_9))
            {
                datas = new int[39];
                keyPrefix = "send_rocket_{0}";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_10))
            {
                datas = new int[45];
                keyPrefix = "send_cigar_{0}";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_11))
            {
                datas = new int[75];
                keyPrefix = "send_potty_{0}";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_12))
            {
                datas = new int[97];
                keyPrefix = "send_fish_{0}";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_13))
            {
                datas = new int[66];
                keyPrefix = "send_boxing_{0}";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_14))
            {
                datas = new int[80];
                keyPrefix = "send_hand_grenade_{0}";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_15))
            {
                datas = new int[55];
                keyPrefix = "send_clapping_{0}";
            }
            else
            {
                // Any type not handled above lands here and uses the hand grenade frames; this
                // includes enum values with no named member.
                datas = new int[80];
                keyPrefix = "send_hand_grenade_{0}";
            }
            // Frame index i maps to name suffix i + 1. For example, EMOJI_ANIM4 yields the ids for
            // emoji_4_1 through emoji_4_4. Resources.GetIdentifier returns 0 for a name that does
            // not exist, so a missing drawable leaves 0 in that slot instead of throwing.
            for (int i = 0; i < datas.Count(); i++)
            {
                datas[i] = context.Resources.GetIdentifier(string.Format(keyPrefix, i + 1), "drawable", context.PackageName);
            }
            return datas;

        }

        /// <summary>
        /// Gives the single drawable for the moving part of a send-item animation, named by the
        /// frame prefix with no number. Emoji types have no branch and get the hand grenade image.
        /// </summary>
        public static int GetAnimMoveImage(AnimationType animType, Context context)
        {
            string key = string.Empty;
            if (animType.Equals(AnimationType.SEND_ITEM_1))
            {
                key = "send_egg";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_2))
            {
                key = "send_thumbs";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_3))
            {
                key = "send_axe";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_4))
            {
                key = "send_donkey";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_5))
            {
                key = "send_heart";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_6))
            {
                key = "send_beer";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_7))
            {
                key = "send_kiss";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_8))
            {
                key = "send_heel";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_9))
            {
                key = "send_rocket";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_10))
            {
                key = "send_cigar";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_11))
            {
                key = "send_potty";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_12))
            {
                key = "send_fish";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_13))
            {
                key = "send_boxing";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_14))
            {
                key = "send_hand_grenade";
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_15))
            {
                key = "send_clapping";
            }
            else
            {
                key = "send_hand_grenade";
            }

            // Returns 0 when no drawable has that name.
            return context.Resources.GetIdentifier(key, "drawable", context.PackageName);

        }

        /// <summary>
        /// Chooses how the moving image travels. FLIP covers items 2, 4, 6, 8, 10, 12, 13 and 15;
        /// ROTATE covers 1, 3 and 14; ANGLE covers 9. LINEAR covers the rest, including items 5, 7
        /// and 11 and every emoji type.
        /// </summary>
        public static AnimationEffectType GetAnimEffect(AnimationType animType)
        {

            if (animType.Equals(AnimationType.SEND_ITEM_2) || animType.Equals(AnimationType.SEND_ITEM_4) || animType.Equals(AnimationType.SEND_ITEM_6) || animType.Equals(AnimationType.SEND_ITEM_8) || animType.Equals(AnimationType.SEND_ITEM_10) || animType.Equals(AnimationType.SEND_ITEM_12) || animType.Equals(AnimationType.SEND_ITEM_13) || animType.Equals(AnimationType.SEND_ITEM_15))
            {
                return AnimationEffectType.FLIP;
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_1) || animType.Equals(AnimationType.SEND_ITEM_14) || animType.Equals(AnimationType.SEND_ITEM_3))
            {
                return AnimationEffectType.ROTATE;
            }
            else if (animType.Equals(AnimationType.SEND_ITEM_9))
            {
                return AnimationEffectType.ANGLE;
            }
            else
            {
                return AnimationEffectType.LINEAR;
            }
        }

        /// <summary>
        /// Converts by underlying value, so emojiId 1 becomes the member whose value is 15.
        /// Enum.ToObject does not validate, so an id with no matching member gives an unnamed enum
        /// value, which the methods above send to their default branches.
        /// </summary>
        public static AnimationType GetAnimType(int emojiId)
        {
            return (AnimationType)System.Enum.ToObject(typeof(AnimationType), 14 + emojiId);
        }

        /// <summary>
        /// Item ids start at 1 and underlying values at 0, so itemId 1 gives the member with value
        /// 0.
        /// </summary>
        public static AnimationType GetSendItemAnimType(int itemId)
        {
            return (AnimationType)System.Enum.ToObject(typeof(AnimationType), itemId - 1);
        }

        /// <summary>
        /// Frames per second for the frame sequence. Each send item has its own rate, and every
        /// other type, emojis included, ends up at 27.
        /// </summary>
        public static int GetAnimFPS(AnimationType type)
        {
            // Example: SEND_ITEM_1 plays its 44 frames at 16 per second, so one pass through the
            // frames takes 2.75 seconds.
            int fps = 32;
            if (type.Equals(AnimationType.SEND_ITEM_1))
            {
                fps = 16;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_2))
            {
                fps = 30;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_3))
            {
                fps = 31;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_4))
            {
                fps = 20;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_5))
            {
                fps = 23;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_6))
            {
                fps = 25;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_7))
            {
                fps = 25;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_8))
            {
                fps = 14;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_9))
            {
                fps = 20;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_10))
            {
                fps = 22;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_11))
            {
                fps = 26;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_12))
            {
                fps = 24;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_13))
            {
                fps = 22;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_14))
            {
                fps = 27;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_15))
            {
                fps = 27;
            }
            else
            {
                fps = 27;
            }

            return fps;
        }

        /// <summary>
        /// Play length for each send item, between 1000 and 4000. Unmatched types, emojis included,
        /// get 3000.
        /// </summary>
        public static int GetAnimDuration(AnimationType type)
        {
            int duration = 3000;
            if (type.Equals(AnimationType.SEND_ITEM_1))
            {
                duration = 2500;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_2))
            {
                duration = 3000;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_3))
            {
                duration = 1000;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_4))
            {
                duration = 4000;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_5))
            {
                duration = 4000;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_6))
            {
                duration = 2000;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_7))
            {
                duration = 3000;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_8))
            {
                duration = 3000;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_9))
            {
                duration = 2000;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_10))
            {
                duration = 2000;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_11))
            {
                duration = 3000;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_12))
            {
                duration = 4000;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_13))
            {
                duration = 3000;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_14))
            {
                duration = 3000;
            }
            else if (type.Equals(AnimationType.SEND_ITEM_15))
            {
                duration = 2000;
            }
            else
            {
                duration = 3000;
            }

            return duration;
        }
    }
}
