using UnityEngine;

namespace DG.Tweening
{
    public static class DOTweenAnimationExtensions

    {
        /// <summary>
        /// Can be used to check if a <b>component</b> is of type T, or subclass of T
        /// </summary>
        public static bool IsSameOrSubclassOf<T>(this Component t)
        {
            // "is" also matches subclasses and interfaces. A null component returns false.
            return t is T;
        }
    }
}
