/*
 * Event arguments carrying one category id, stored by the constructor as given, including null,
 * and exposed read-only through CategoryId.
 */
using System;

namespace Evvinor.Plugin.MusicStore.Core
{
   public sealed class ChangeCategoryArgs : EventArgs
   {
      private string _categoryId;
      public string CategoryId
      {
         get
         {
            return _categoryId;
         }
      }

      public ChangeCategoryArgs ( string categoryId )
      {
         _categoryId = categoryId;
      }
   }
}
