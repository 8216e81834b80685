/*
 * Caches frame drawable-id arrays per AnimationType in one shared instance, created on first use
 * and keyed by the enum's name. LoadAnimation must run for a type before createAnimation can build
 * a FramesSequenceAnimation for it. Otherwise the lookup yields an empty array and createAnimation
 * returns null.
 */
using System.Collections.Concurrent;
using Android.Content;
using Android.Widget;
using MonoPoker.Utilities;

namespace MonoPoker.Animations
{
    public class AnimationsContainer
    {
        private static AnimationsContainer mInstance;
        private ConcurrentDictionary<string, int[]> mAnimMap;

        private AnimationsContainer()
        {
            mAnimMap = new ConcurrentDictionary<string, int[]>();
        }

        public static AnimationsContainer getInstance()
        {
            if (mInstance == null)
            {
                mInstance = new AnimationsContainer();
            }
            return mInstance;
        }

        public void LoadAnimation(AnimationType animType, Context context)
        {
            if (!mAnimMap.ContainsKey(animType.ToString()))
            {
                // If another thread adds the same key first, TryAdd keeps the stored array and
                // drops this one.
                mAnimMap.TryAdd(animType.ToString(), AnimationCollection.GetAnimImages(animType, context));
            }
        }

        public int[] GetAnimImages(AnimationType animType)
        {
            int[] datas = new int[0];
            if (mAnimMap.ContainsKey(animType.ToString()))
            {
                mAnimMap.TryGetValue(animType.ToString(), out datas);
            }
            return datas;
        }

        public FramesSequenceAnimation createAnimation(ImageView imageView, AnimationType type, int fps, int endMilis)
        {
            int[] datas = GetAnimImages(type);
            if (datas.Length == 0)
            {
                return null;
            }
            return new FramesSequenceAnimation(imageView, datas, fps, endMilis, type);
        }
    }
}
