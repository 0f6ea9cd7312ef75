/*
 * Null-guarded projection: the selector runs only when the receiver isn't null, otherwise
 * default(TResult) or the given fallback is returned; for non-nullable value types it always runs.
 */
namespace PrintEngine.Common.Extensions
{
    using System;

    public static class FunctionalExtensions
    {
        public static TResult Return<TInput, TResult>(this TInput obj, Func<TInput, TResult> action)
        {
            return obj == null ? default(TResult) : action.Invoke(obj);
        }

        public static TResult Return<TInput, TResult>(this TInput obj, Func<TInput, TResult> action, TResult defaultValue)
        {
            return obj == null ? defaultValue : action.Invoke(obj);
        }
    }
}
