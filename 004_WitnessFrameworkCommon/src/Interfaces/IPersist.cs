/*
 * Saves, deletes, and loads a reference-type object from storage or from text.
 */
namespace Witness.Framework.Common.Interfaces
{
    public interface IPersist<T> where T : class
    {
        void Delete();
        void Save(T objectToSave);
        T Load();
        T Load(string fileContents);
    }
}
