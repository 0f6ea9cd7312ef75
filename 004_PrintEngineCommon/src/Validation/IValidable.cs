/*
 * Lets an object carry a replaceable IValidation<T> that checks objects of type T.
 */
namespace PrintEngine.Common.Validation
{
    public interface IValidable<T>
    {
        IValidation<T> Validation { get; set; }
    }
}
