/*
 * Drives two linked image combo boxes for picking a category. The first box lists the level-1
 * categories, and closing its drop-down refills the second box with that category's subcategories.
 * Each pick maps the entry's IdInAll to an AddonCategory and passes its href to SetCategory, which
 * stores it as the current category and notifies every registered callback. OnAppStarted must run
 * first: it fills the image list and both boxes, then starts a WebCategoryLoadThread whose
 * main-thread callback publishes the href of AddonCategorys[0].
 */
using System;
using System.Collections.Generic;
using TelsaLix.Model;
using System.Windows.Forms;
using TelsaLix.Curse;
using System.Drawing;
using static TelsaLix.util.AsyncUtil;
using ResourcePackager;

namespace TelsaLix.UI
{
    public class CategoryListShower : CategoryListShowerBase, IShower, WebLoadingChangedCallback
    {
        /// <summary>
        /// Label for the second box's first entry when the chosen category has no subcategories;
        /// ALL_WORD is the label used when it has some.
        /// </summary>
        private const string NONE_WORD = "无";
        private const string ALL_WORD = "全部";
        /// <summary>
        /// A 300x300 bitmap cleared to transparent, given to the labelled first entries of the
        /// second box so they draw without a visible icon.
        /// </summary>
        private readonly Bitmap mTransparentBmp;
        private ImgComboBox mFirstBox;
        private ImgComboBox mSecondBox;
        /// <summary>
        /// Receives one image per English category name, keyed by that name, in
        /// UpdateWithDataModel.
        /// </summary>
        private ImageList mImageList;
        private readonly List<CategoryChangedCallback> mCategoryChangedCallbacks = new List<CategoryChangedCallback>();
        private CategoryLoadCallback mCallback;
        /// <summary>
        /// mCurrentCategory is the last link passed to SetCategory and stays null until then;
        /// mFirstCategory is the href of the last first-box pick and stays null until that box has
        /// been closed once.
        /// </summary>
        private String mCurrentCategory, mFirstCategory;

        public CategoryListShower(ImgComboBox firstBox, ImgComboBox secondBox, ImageList imagList)
        {
            mFirstBox = firstBox;
            mFirstBox.DropDownClosed += FirstDropDownClosed;
            mSecondBox = secondBox;
            mSecondBox.DropDownClosed += SecondDropDownClosed;
            mTransparentBmp = new Bitmap(300, 300);
            Graphics g = Graphics.FromImage(mTransparentBmp);
            g.Clear(Color.Transparent);
            g.Save();
            g.Dispose();
            mImageList = imagList;
        }

        /// <summary>
        /// IdInAll indexes Info.AddonCategorys, so the labelled first entries, which carry id 0,
        /// resolve to AddonCategorys[0].
        /// </summary>
        private AddonCategory GetAddonCategoryFromSelected(ComboBoxItem item)
        {
            return Info.AddonCategorys[item.IdInAll];
        }

        private void SetSecondBoxInfos(string firstKey)
        {
            mSecondBox.BeginUpdate();
            mSecondBox.Items.Clear();
            try
            {
                // The indexer throws KeyNotFoundException for a key missing from SubCategorys, and
                // the catch below handles that case.
                CategoryModel firstCategory = Info.CategoryModel.SubCategorys[firstKey];
                int subCount = firstCategory.SubCategorys.Count;
                // The first entry is always a label: "none" with the box disabled when there are
                // no subcategories, otherwise "all" with the box enabled.
                mSecondBox.Items.Add(new ComboBoxItem(subCount == 0 ? NONE_WORD : ALL_WORD, 0, mTransparentBmp));
                mSecondBox.Enabled = subCount > 0;
                foreach (KeyValuePair<string, CategoryModel> entry in firstCategory.SubCategorys)
                {
                    int idInAll = entry.Value.Id_all;
                    // Image keys are the English name with spaces and ampersands turned into
                    // underscores, e.g. "A & B" becomes "A_&_B" and then "A___B".
                    Image img = ConstRes.GetImage(Info.CategoryENs[idInAll].Replace(" ", "_").Replace("&", "_"));
                    mSecondBox.Items.Add(new ComboBoxItem(Info.CategoryCNs[idInAll], idInAll, img));
                }
            }
            catch (KeyNotFoundException)
            {
                // Only the "Addons" key gets a disabled "none" entry on a missed lookup.
                if (firstKey == "Addons")
                {
                    mSecondBox.Items.Add(new ComboBoxItem(NONE_WORD, 0, mTransparentBmp));
                    mSecondBox.Enabled = false;
                }
            }
            // Reset to the first entry so the label shows after every rebuild.
            mSecondBox.SelectedIndex = 0;
            mSecondBox.EndUpdate();
        }

        private void FirstDropDownClosed(object sender, EventArgs e)
        {
            ComboBoxItem item = (ComboBoxItem)mFirstBox.SelectedItem;
            AddonCategory addonCategory = GetAddonCategoryFromSelected(item);
            // The first box's own link is published before the second box is rebuilt, and it is
            // kept in mFirstCategory for the "all" fallback.
            SetCategory(addonCategory.href);
            mFirstCategory = addonCategory.href;
            SetSecondBoxInfos(addonCategory.category);
        }

        private void SecondDropDownClosed(object sender, EventArgs e)
        {
            ComboBoxItem item = (ComboBoxItem)mSecondBox.SelectedItem;
            AddonCategory addonCategory = GetAddonCategoryFromSelected(item);
            String cateLink = addonCategory.href;
            /*
             * "全部"的情况.
             * 1.分类下只有"全部".
             * 2.子分类链接为: /wow/addons
             */
            if (addonCategory.href.Equals("/wow/addons") && mFirstCategory != null)
            {
                // An entry resolving to "/wow/addons" stands for "all", so the first box's link is
                // published instead and the selection stays on the parent category.
                cateLink = mFirstCategory;
            }
            SetCategory(cateLink);
        }

        private void UpdateWithDataModel()
        {
            mFirstBox.BeginUpdate();
            mSecondBox.BeginUpdate();
            foreach (string eachEN in Info.CategoryENs)
            {
                Image img = ConstRes.GetImage(eachEN.Replace(" ", "_").Replace("&", "_"));
                mImageList.Images.Add(eachEN, img);
            }
            Image firstImg = ConstRes.GetImage(
                Info.CategoryENs[0].Replace(" ", "_").Replace("&", "_"));
            // Category 0 is always the first entry, added before the loop over level-1 categories.
            mFirstBox.Items.Add(new ComboBoxItem(Info.CategoryCNs[0], 0, firstImg));
            mSecondBox.Items.Add(new ComboBoxItem(NONE_WORD, 0, mTransparentBmp));
            mSecondBox.Enabled = false;

            // CategoryCNs, CategoryENs and CategoryLevels are read with the same index i.
            for (int i = 0; i < Info.CategoryCNs.Length; i++)
            {
                if (Info.CategoryLevels[i] == 1)
                {
                    Image img = ConstRes.GetImage(Info.CategoryENs[i].Replace(" ", "_").Replace("&", "_"));
                    mFirstBox.Items.Add(new ComboBoxItem(Info.CategoryCNs[i], i, img));
                }
            }
            mFirstBox.SelectedIndex = 0;
            mSecondBox.SelectedIndex = 0;
            mFirstBox.EndUpdate();
            mSecondBox.EndUpdate();
            // 部分分类列表是动态的,所以要从网址获取.
            WebCategoryLoadThread wcLoadThread = new WebCategoryLoadThread();
            // The callback is kept in a field so it stays referenced while the thread runs.
            mCallback = new CategoryLoadCallback(this);
            wcLoadThread.Start(mCallback);
        }

        /// <summary>
        /// No check against the current value, so reselecting the same link notifies all callbacks
        /// again, in registration order.
        /// </summary>
        private void SetCategory(String link)
        {
            mCurrentCategory = link;
            foreach (CategoryChangedCallback callback in mCategoryChangedCallbacks)
            {
                callback.OnCategoryChanged(mCurrentCategory);
            }
        }

        public void OnTabSelected(int intoTab)
        {

        }

        /// <summary>
        /// Entry point for filling the boxes and starting the web category load.
        /// </summary>
        public void OnAppStarted(int index)
        {
            UpdateWithDataModel();
        }

        public void OnAppClosed()
        {

        }

        public override string GetCurrentCategory()
        {
            return mCurrentCategory;
        }

        /// <summary>
        /// Callbacks are appended without a duplicate check; one registered twice is notified twice
        /// per change.
        /// </summary>
        public override void SetOnCategoryChanged(CategoryChangedCallback callback)
        {
            mCategoryChangedCallbacks.Add(callback);
        }

        public void OnLoadingChanged(bool change)
        {
            // While a web load runs, both boxes are locked against user changes. After it, the
            // second box stays disabled on the lone "none" placeholder.
            mFirstBox.Enabled = !change;
            mSecondBox.Enabled = !change && mSecondBox.Items.Count > 1;
        }

        public void onMin()
        {

        }

        public void onMax()
        {

        }

        /// <summary>
        /// Ignores the info argument and reacts only when called with mainThread true, then
        /// publishes the first AddonCategory's link as the initial category.
        /// </summary>
        private class CategoryLoadCallback : IAsyncCallback
        {
            private CategoryListShower mShower;

            public CategoryLoadCallback(CategoryListShower shower)
            {
                mShower = shower;
            }

            public void OnAsyncCallback(object info, bool mainThread)
            {
                if (mainThread)
                {
                    mShower.SetCategory(Info.AddonCategorys[0].href);
                }
            }
        }
    }
}
