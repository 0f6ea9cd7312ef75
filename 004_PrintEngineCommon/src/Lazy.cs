using System;

namespace PrintEngine.Common
{
   /// <summary>
   /// Inside this namespace, this type hides System.Lazy&lt;T&gt;. Creation takes no lock, so
   /// concurrent first reads may each build an instance.
   /// </summary>
   public class Lazy<T> where T : new()
   {
      private T _instance;

      /// <summary>
      /// Computes new value only if it wasn't computed already.
      /// </summary>
      public T Value
      {
         get
         {
            if (_instance == null)
            {
               _instance = Activator.CreateInstance<T>();
            }

            return _instance;
         }
      }
   }
}
