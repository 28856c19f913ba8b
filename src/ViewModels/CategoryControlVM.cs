/*
 * Holds the store's category tree for a tree view. Constructing the object requests the album
 * category list, and OnModelLoaded rebuilds the bound CategoryList from the reply, copying each
 * category's subcategories into SubCategoryList. When a node is picked, TreeViewCommand passes it
 * to OnMoveCategory. That method writes the chosen main or sub category into the shared
 * CommonResource.CurrentCategory and then navigates to the genre main view with the picked model.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.WebData;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Models;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class CategoryControlVM : MusicStoreVMBase
    {
        #region Fields
        private string _currentCategoryId;
        private ICommand treeViewCommand = null;
        private ObservableCollection<Category> _categoryList = new ObservableCollection<Category>();
        private CategoryList _currentCategoryList;

        #endregion

        #region Constructor
        /// <summary>
        /// The request goes out from the constructor, so the tree fills only once the reply reaches
        /// OnModelLoaded; until then CategoryList is the empty collection created with the field.
        /// </summary>
        public CategoryControlVM()
        {
            // make Category requestParam
            RequestData(new DataRequestParam(DataRequestTypes.StoreAlbumCategoryList, null));
        }

        ~CategoryControlVM()
        {
        }

        /// <summary>
        /// Only the category or subcategory whose id matches the new id is marked selected. Every
        /// category that has a SubCategories list is expanded, while a subcategory is expanded only
        /// when it is the selected one.
        /// </summary>
        void Manager_CategoryChanged(object sender, ChangeCategoryArgs e)
        {
            CurrentCategoryId = e.CategoryId;
            foreach (Category item in CategoryList)
            {
                item.IsSelected = item.CategoryID.Equals(CurrentCategoryId) ? true : false;
                if (item.SubCategories != null)
                {
                    item.IsExpanded = true;
                }

                foreach (SubCategory sub in item.SubCategoryList)
                {
                    sub.IsSelected = sub.SubCategoryID.Equals(CurrentCategoryId) ? true : false;
                    sub.IsExpanded = sub.SubCategoryID.Equals(CurrentCategoryId) ? true : false;
                }
            }
        }
        #endregion

        #region Properties
        public ObservableCollection<Category> CategoryList
        {
            get
            {
                return _categoryList;
            }

            set
            {
                this._categoryList = value;
                this.OnPropertyChanged("CategoryList");
            }
        }

        public ICommand TreeViewCommand
        {
            get
            {
                if (treeViewCommand == null)
                    treeViewCommand = new RelayCommand((param) =>
                    {
                        this.OnTreeView(param);
                    });
                return treeViewCommand;
            }
        }

        public string CurrentCategoryId
        {
            get { return _currentCategoryId; }
            set
            {
                _currentCategoryId = value;
                this.OnPropertyChanged("CurrentCategoryId");
            }
        }

        #endregion


        #region Commands
       
       
        protected override void OnDispose()
        {
   
            base.OnDispose();
        }

     
        #endregion
        #region OnModelLoaded
        public override void OnModelLoaded(ModelLoadedEventArgs e)
        {
            base.OnModelLoaded(e);

            if (e.Model is CategoryList)
            {
                _currentCategoryList = e.Model as CategoryList;

                // The same collection instance is cleared and refilled rather than replaced, so
                // views bound to CategoryList keep their binding.
                _categoryList.Clear();

                foreach (Category cat in _currentCategoryList.Categories)
                {
                    if (cat.SubCategories != null)
                    {
                        foreach (SubCategory subCategory in cat.SubCategories)
                        {
                            // Check ERROR
                            if (subCategory.SubCategoryName == "NULL ERROR")
                            {
                                // A subcategory named "NULL ERROR" ends the copy: SubCategories is
                                // set to null and the loop stops. Entries before it stay in
                                // SubCategoryList and later ones are dropped, so for A, B, "NULL
                                // ERROR", C only A and B are kept.
                                cat.SubCategories = null;
                                break;
                            }

                            cat.SubCategoryList.Add(subCategory);
                        }
                    }
                    _categoryList.Add(cat);
                }

                this.OnPropertyChanged("CategoryList");
            }
        }
        #endregion
        /// <summary>
        /// Only IContentsStoreModel parameters are handled; anything else, including null, is
        /// ignored.
        /// </summary>
        private void OnTreeView(object param)
        {
            var model = param as IContentsStoreModel;
            if (model != null)
            {
                OnMoveCategory(model);
            }
        }

        private void OnMoveCategory(IContentsStoreModel model)
        {
            if (model is Category)
            {
                var cat = model as Category;
                // A category with an empty id is ignored, with no state change and no navigation.
                if (cat.CategoryID.Equals(""))
                    return;

                CommonResource.CurrentCategory.CategoryID = cat.CategoryID;
                CommonResource.CurrentCategory.CategoryName = cat.CategoryName;
                CommonResource.CurrentCategory.CategoryImage = cat.CategoryImage;
                // Choosing a main category resets the subcategory id and name to the literal
                // "all".
                CommonResource.CurrentCategory.SubCategoryID = "all";
                CommonResource.CurrentCategory.SubCategoryName = "all";
                CommonResource.CurrentCategory.IsMainCategory = true;
            }

            else if (model is SubCategory)
            {
                var cat = model as SubCategory;

                // A subcategory carries its parent's id and name, so both levels are set from it.
                // CategoryImage is not assigned here and keeps its earlier value.
                CommonResource.CurrentCategory.CategoryID = cat.MainCategoryID;
                CommonResource.CurrentCategory.CategoryName = cat.MainCategoryName;
                CommonResource.CurrentCategory.SubCategoryID = cat.SubCategoryID;
                CommonResource.CurrentCategory.SubCategoryName = cat.SubCategoryName;
                CommonResource.CurrentCategory.SubCategoryImage = cat.SubCategoryImage;
                CommonResource.CurrentCategory.IsMainCategory = false;            
            }
            else
                return;
            // Reached only for the two handled types; the picked model itself goes along as the
            // navigation argument.
            MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.GenreMainView, model));
        }
    }
}
