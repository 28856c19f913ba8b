// Stand-in for StoreLib's category models: CategoryList, Category, SubCategory and the shared CurrentCategory.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Evvinor.Plugin.StoreLib.Models
{
    public class CategoryList : IContentsStoreModel
    {
        public IEnumerable<Category> Categories { get; set; }

        public string VideoMainCategoryImage { get; set; }

        public string MusicMainCategoryImage { get; set; }
    }

    public class Category : IContentsStoreModel
    {
        private readonly ObservableCollection<SubCategory> _subCategoryList = new ObservableCollection<SubCategory>();

        public string CategoryID { get; set; }

        public string CategoryName { get; set; }

        public string CategoryImage { get; set; }

        public bool IsSelected { get; set; }

        public bool IsExpanded { get; set; }

        /// <summary>
        /// The subcategories as parsed.
        /// </summary>
        public IEnumerable<SubCategory> SubCategories { get; set; }

        /// <summary>
        /// The subcategories the category tree shows (filled by its view model).
        /// </summary>
        public ObservableCollection<SubCategory> SubCategoryList
        {
            get { return _subCategoryList; }
        }
    }

    public class SubCategory : IContentsStoreModel
    {
        public string MainCategoryID { get; set; }

        public string MainCategoryName { get; set; }

        public string MainCategoryImage { get; set; }

        public string SubCategoryID { get; set; }

        public string SubCategoryName { get; set; }

        public string SubCategoryImage { get; set; }

        public bool IsSelected { get; set; }

        public bool IsExpanded { get; set; }
    }

    public class CurrentCategory : IContentsStoreModel
    {
        public string CategoryID { get; set; }

        public string CategoryName { get; set; }

        public string CategoryImage { get; set; }

        public string SubCategoryID { get; set; }

        public string SubCategoryName { get; set; }

        public string SubCategoryImage { get; set; }

        public bool IsMainCategory { get; set; }

        /// <summary>
        /// The image of the category chosen last: the main category's or the subcategory's.
        /// </summary>
        public string CurrentCategoryImage
        {
            get { return IsMainCategory ? CategoryImage : SubCategoryImage; }
        }
    }
}
