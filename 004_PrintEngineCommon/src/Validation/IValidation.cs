/*
 * Validation contract returning a string for a whole object or for one named property.
 */
namespace PrintEngine.Common.Validation
{
    public interface IValidation<T>
    {
        string Validate(T targetObject);

        string ValidateByProperty(T targetObject, string propertyName);
    }
}
