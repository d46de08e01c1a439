/*
 * Static extension helpers for DevExpress WinForms controls. They connect grid row context menus
 * to operation items, load and dump image collections, and paint an embedded logo on the ribbon.
 * They also build ribbon buttons with shortcuts and super tooltips, tune grid views and columns by
 * name, keep a nav bar pane's collapsed state in line with its width, and set status captions from
 * any thread. Context menu clicks all go through one private handler, which finds the operation
 * item only through the menu item's Tag. The tooltip helpers build on each other: a title made
 * from caption plus shortcut text, and one body item made from a formatted message.
 */
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Forms;
using DevExpress.Data;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers
{
    // Methods which extend standard Ex tools to support OMS specific things
    public static class DXCommonExtensions
    {
        /// <summary>
        /// Full manifest resource name, with the namespace and folder path that
        /// GetManifestResourceStream expects; it is meant to be used with
        /// LogoEmbeddedResourceAssembly when loading or painting the logo.
        /// </summary>
        public const string LogoEmbeddedResourceImageName = @"PELSANIA.RALSAVEL.OMS.Presentation.Core.Resources.Images.Embedded.Logo_RALSAVEL_147x48.png";
        /// <summary>
        /// The click runs only when the button exists, is enabled and is visible, so code paths
        /// cannot trigger a button the user could not press; otherwise nothing happens.
        /// </summary>
        public static void PerformSafeClick(this BaseButton button)
        {
            if ((button != null) && button.Enabled && button.Visible)
            {
                button.PerformClick();
            }
        }

        #region context menu operation item extensions
        /// <summary>
        /// Intended for a GridView PopupMenuShowing handler. It returns the row object under the
        /// mouse cast to TContextTagType, or null in these cases: null args, a sender that is not a
        /// GridView, a non-row menu, a negative or group row handle, a hit outside the row, or a
        /// row of another type. As a side effect it focuses the clicked row.
        /// </summary>
        public static TContextTagType GetContextTagOnGridViewPopupMenuShowing<TContextTagType>(object sender, PopupMenuShowingEventArgs e) where TContextTagType : class
        {
            TContextTagType contextTag = null;
            if (e != null)
            {
                var gridView = sender as GridView;
                if (gridView != null)
                {
                    // A negative handle is not an ordinary data row, so it is rejected before
                    // IsGroupRow and GetRow are asked about it.
                    var row = e.HitInfo.RowHandle;
                    if ((e.MenuType == GridMenuType.Row) && (row >= 0) && !gridView.IsGroupRow(row))
                    {
                        if (e.HitInfo.InRow)
                        {
                            // Focus moves before the row is read, so the right-clicked row is also
                            // the focused row that other code sees while the menu is open.
                            gridView.FocusedRowHandle = row;
                            contextTag = gridView.GetRow(row) as TContextTagType;
                        }
                    }
                }
            }
            return contextTag;
        }

        /// <summary>
        /// Adds one menu item per operation item, in list order, each carrying the same context
        /// tag. A null menu or a null list adds nothing.
        /// </summary>
        public static void AddContextMenuOperationItems<TContextTagType>(this GridViewMenu contextMenu, List<ContextMenuOperationItem> contextMenuOperationItems, TContextTagType contextTag) where TContextTagType : class
        {
            if ((contextMenu != null) && (contextMenuOperationItems != null))
            {
                foreach (var contextMenuOperationItem in contextMenuOperationItems)
                {
                    AddContextMenuOperationItem<TContextTagType>(contextMenu, contextMenuOperationItem, contextTag);
                }
            }
        }

        /// <summary>
        /// Builds a plain or check menu item from the operation item's flags. It stores the context
        /// tag on the operation item and the operation item on the menu item's Tag, then appends
        /// the item. Returns the new item, or null when the menu or the operation item is null.
        /// </summary>
        public static DXMenuItem AddContextMenuOperationItem<TContextTagType>(this GridViewMenu contextMenu, ContextMenuOperationItem contextMenuOperationItem, TContextTagType contextTag) where TContextTagType : class
        {
            DXMenuItem item = null;
            if ((contextMenu != null) && (contextMenuOperationItem != null))
            {
                // check và menu item: http://documentation.devexpress.com/#WindowsForms/CustomDocument7905
                if ((contextMenuOperationItem.ItemType & ContextMenuOperationItemType.Check) == ContextMenuOperationItemType.Check)
                {
                    item = new DXMenuCheckItem(contextMenuOperationItem.OperationName,
                                               contextMenuOperationItem.IsChecked,
                                               contextMenuOperationItem.Image,
                                               new EventHandler(ContextMenuOperationItem_EventHandler));
                }
                else
                {
                    item = new DXMenuItem(contextMenuOperationItem.OperationName, new EventHandler(ContextMenuOperationItem_EventHandler), contextMenuOperationItem.Image);
                }
                // The operation item object itself is changed here. If the same instance is added
                // again with a different tag, the last tag wins for every menu item that points to
                // it. A null tag keeps whatever tag was already stored.
                if (contextTag != null)
                {
                    contextMenuOperationItem.Tag = contextTag;
                }
                // The shared click handler reaches the operation item only through this Tag;
                // without it a click does nothing.
                item.Tag = contextMenuOperationItem;
                if ((contextMenuOperationItem.ItemType & ContextMenuOperationItemType.BeginGroup) == ContextMenuOperationItemType.BeginGroup)
                {
                    item.BeginGroup = true;
                }
                contextMenu.Items.Add(item);
            }
            return item;
        }

        /// <summary>
        /// One click handler for every item built above. It reads the operation item back from the
        /// menu item's Tag and calls OperationHandler with the stored context tag as sender and the
        /// click EventArgs. Items with no handler, or with a Tag of another type, are ignored.
        /// </summary>
        private static void ContextMenuOperationItem_EventHandler(object sender, EventArgs e)
        {
            var item = sender as DXMenuItem;
            if (item != null)
            {
                var contextMenuOperationItem = item.Tag as ContextMenuOperationItem;
                if ((contextMenuOperationItem != null) && (contextMenuOperationItem.OperationHandler != null))
                {
                    contextMenuOperationItem.OperationHandler.Invoke(contextMenuOperationItem.Tag, e);
                }
            }
        }
        #endregion context menu operation item extensions

        #region image list extensions
        /// <summary>
        /// Writes each image under its key to destinationFolder, using the key unchanged as the
        /// file name, so the key has to carry any extension wanted on disk.
        /// </summary>
        public static void TestSavePngFromList(this ImageList imageList, string destinationFolder)
        {
            foreach (string name in imageList.Images.Keys)
            {
                TestSavePng(imageList.Images[name], PathHelper.CombineEx(destinationFolder, name));
            }
        }

        /// <summary>
        /// Writes every image by position; the index fills {0} of fileNameFormat, so "img{0}.png"
        /// gives img0.png, img1.png and so on.
        /// </summary>
        public static void TestSavePngFromList2(this ImageList imageList, string fileNameFormat)
        {
            for (int i = 0; i < imageList.Images.Count; i++)
            {
                var image = imageList.Images[i];
                TestSavePng(image, string.Format(fileNameFormat, i));
            }
        }
        #endregion image list extensions

        #region image collection extensions

        /// <summary>
        /// Inserts each item's image at its Index and then sets the key at that same index, all
        /// between BeginInit and EndInit so the collection is in initialization mode during the
        /// batch. A null sequence leaves the collection untouched.
        /// </summary>
        public static void FillOnInit(this ImageCollection imageCollection, IEnumerable<ImageCollectionItem> imageCollectionItems)
        {
            if (imageCollectionItems != null)
            {
                ((ISupportInitialize)imageCollection).BeginInit();
                foreach (var imageCollectionItem in imageCollectionItems)
                {
                    imageCollection.InsertImage(imageCollectionItem.Image, imageCollectionItem.Name, imageCollectionItem.ResourceType, imageCollectionItem.Index);
                    imageCollection.Images.SetKeyName(imageCollectionItem.Index, imageCollectionItem.Name);
                }
                ((ISupportInitialize)imageCollection).EndInit();
            }
        }

        /// <summary>
        /// Same dump as the ImageList version, keyed names joined to the folder; the key is used
        /// unchanged as the file name.
        /// </summary>
        public static void TestSavePngFromList(this ImageCollection imageCollection, string destinationFolder)
        {
            foreach (string name in imageCollection.Images.Keys)
            {
                TestSavePng(imageCollection.Images[name], PathHelper.CombineEx(destinationFolder, name));
            }
        }

        /// <summary>
        /// Same index-based dump as the ImageList version; fileNameFormat receives the index as
        /// {0}.
        /// </summary>
        public static void TestSavePngFromList2(this ImageCollection imageCollection, string fileNameFormat)
        {
            for (int i = 0; i < imageCollection.Images.Count; i++)
            {
                var image = imageCollection.Images[i];
                TestSavePng(image, string.Format(fileNameFormat, i));
            }
        }
        #endregion image collection extensions

        /// <summary>
        /// Shared by all the dump methods; any exception from Image.Save, such as a missing folder,
        /// propagates and stops the surrounding loop partway.
        /// </summary>
        private static void TestSavePng(Image image, string fileName)
        {
            image.Save(fileName);
        }

        /// <summary>
        /// Turning off UseF10KeyForMenu on the ribbon's bar manager stops F10 from activating the
        /// menu, so the key reaches other handlers.
        /// </summary>
        public static void DisableF10KeyForMenu(this RibbonControl ribbonControl)
        {
            ribbonControl.Manager.UseF10KeyForMenu = false;
        }

        /// <summary>
        /// Draws the embedded image near the right edge of the ribbon page panel, vertically
        /// centred. It draws only if the panel is at least as tall as the image and the image would
        /// not start left of the last page group. Returns true only when drawn. It needs the
        /// Graphics of the current paint and loads the resource on every call.
        /// </summary>
        public static bool PaintEmbeddedLogo(this RibbonControl ribbonControl, Graphics graphics, string embeddedResourceImageName, Assembly embeddedResourceAssembly)
        {
            bool result = false;
            var vi = ribbonControl.ViewInfo;
            if (vi != null)
            {
                var grp = vi.Panel;
                if (grp != null)
                {
                    var collection = grp.Groups;
                    if (collection != null)
                    {
                        var r = grp.Bounds;
                        // x is the right edge of the last group, or the panel's own left when
                        // there are no groups; the logo's left edge may not be less than it.
                        var x = ((collection.Count > 0) ? collection[collection.Count - 1].Bounds.Right : r.X);
                        using (var image = CreateImageFromEmbeddedResources(embeddedResourceImageName, embeddedResourceAssembly))
                        using (var bitmap = new Bitmap(image))
                        {
                            // Forcing 96 DPI stops DrawImage(Image, Point) from scaling by the
                            // resolution stored in the file, so the bitmap is drawn at its pixel
                            // size.
                            bitmap.SetResolution(96F, 96F);
                            if (r.Height >= bitmap.Height)
                            {
                                // Example: panel height 94 and logo height 48 give h = 23, so the
                                // logo is placed 23 px below the panel top.
                                var h = (r.Height - bitmap.Height) / 2;
                                // The extra 15 px is a gap to the right edge; a 147 px wide logo
                                // gives w = 162.
                                var w = bitmap.Width + 15;

                                // With panel width 1000 and w = 162, X becomes 838, and drawing
                                // happens only if 838 is at or right of x.
                                r.X = r.Width - w;
                                if (r.X >= x)
                                {
                                    r.Y += h;
                                    graphics.DrawImage(bitmap, r.Location);
                                    result = true;
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a ribbon button from an operation item, setting its caption, image index (falling
        /// back to the common empty image), shortcut and super tooltip. The operation item goes in
        /// Tag for click handlers to read back. The button is returned even when no group or ribbon
        /// is given and it was not added.
        /// </summary>
        public static BarButtonItem CreateBarButtonItem(this MenuOperationItem menuOperationItem, RibbonPageGroup ribbonPageGroup)
        {
            // tao item
            var item = new BarButtonItem
                {
                    Tag = menuOperationItem,
                    Caption = menuOperationItem.OperationName,
                    ImageIndex = menuOperationItem.ImageIndex ?? (int)ImageIndexesOfImageCollectionsForRibbon.Empty_Common
                };
            // Small and large images use the same index into whichever image collections the
            // ribbon has assigned.
            item.LargeImageIndex = item.ImageIndex;

            // set tooltip va shortcut
            var itemShortcut = GetItemShortcutFromMenuOperationItem(menuOperationItem);
            if (itemShortcut != null)
            {
                item.ItemShortcut = itemShortcut;
            }
            if (!string.IsNullOrEmpty(menuOperationItem.OperationTip))
            {
                // "{0}" with the tip as its only argument turns the tip into the body text. The
                // title is built from the caption and ItemShortcut, so the shortcut must be set
                // just before this for it to appear in the title.
                item.SetBarItemSuperTipWithItemShortcut(@"{0}", menuOperationItem.OperationTip);
            }

            // them item
            if ((ribbonPageGroup != null) && (ribbonPageGroup.Ribbon != null))
            {
                // https://www.devexpress.com/Support/Center/Question/Details/Q280970/avoiding-duplication-of-item-linksbarbutton-items
                ribbonPageGroup.Ribbon.Items.Add(item);
                // The item is added to the ribbon's Items collection first and then linked into
                // the group, so the ribbon owns the item and the group holds only a link to it.
                ribbonPageGroup.ItemLinks.Add(item);
            }
            return item;
        }

        /// <summary>
        /// Builds a preview document for the component and shows it in a modal ribbon preview form
        /// only when CreateDocument reports success. Returns true when the preview was shown. The
        /// form is disposed before returning.
        /// </summary>
        public static bool PrintDocument(this IPrintable component, string headerTitle)
        {
            bool result = false;
            using (var f = new PrintPreviewRibbonForm())
            {
                if (f.CreateDocument(component, headerTitle))
                {
                    f.ShowDialog();
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the same document but returns the form unshown and ignores CreateDocument's
        /// result; the caller owns the form and has to show and dispose it.
        /// </summary>
        public static PrintPreviewRibbonForm PreparePrintPreviewForm(this IPrintable component, string headerTitle)
        {
            var f = new PrintPreviewRibbonForm();
            f.CreateDocument(component, headerTitle);
            return f;
        }

        /// <summary>
        /// The assembly that contains the Properties.Resources class of this namespace tree, which
        /// is where the logo resource is embedded.
        /// </summary>
        public static Assembly LogoEmbeddedResourceAssembly
        {
            get
            {
                return typeof(PELSANIA.RALSAVEL.OMS.Presentation.Core.Properties.Resources).Assembly;
            }
        }

        /// <summary>
        /// Reads the named manifest resource from the given assembly and returns an independent
        /// bitmap that the caller disposes. If the name is not found, GetManifestResourceStream
        /// returns null and Image.FromStream then throws.
        /// </summary>
        public static Image CreateImageFromEmbeddedResources(this string embeddedResourceImageName, Assembly embeddedResourceAssembly)
        {
            using (Stream stream = embeddedResourceAssembly.GetManifestResourceStream(embeddedResourceImageName))
            using (Image image = Image.FromStream(stream))
            {
                // A copy, because an image read from a stream needs that stream for its lifetime.
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// Returns the same Font instance when the style already matches, and a new Font otherwise;
        /// callers cannot assume the result is a new object that is theirs to dispose.
        /// </summary>
        public static Font SetFontStyle(this Font oldFont, FontStyle newFontStyle)
        {
            return (oldFont.Style != newFontStyle) ? new Font(oldFont, newFontStyle) : oldFont;
        }

        /// <summary>
        /// The nav bar's collapsed width becomes both splitter minimums, so neither the nav side
        /// nor the remaining side can be dragged narrower than a collapsed pane.
        /// </summary>
        public static void SetSplitterControlMinSizes(this NavBarControl navBarControl, SplitterControl splitterControlVerticalMain)
        {
            var collapsedWidth = navBarControl.CalcCollapsedPaneWidth();
            splitterControlVerticalMain.MinExtra = collapsedWidth;
            splitterControlVerticalMain.MinSize = collapsedWidth;
        }

        /// <summary>
        /// Keeps the nav pane state consistent with its width: it collapses when the width has
        /// shrunk to the collapsed width or less, and expands when the width is larger. The ref
        /// flag is a re-entry guard owned by the caller, set while a state change may raise layout
        /// events that call back here. Nothing happens during pane animation or while the guard is
        /// set.
        /// </summary>
        public static void EnsureNavPaneState(this NavBarControl navBarControl, ref bool isProcessingNavBarControlLayout)
        {
            if (!navBarControl.OptionsNavPane.IsAnimationInProgress && !isProcessingNavBarControlLayout)
            {
                try
                {
                    var width = navBarControl.Width;
                    var collapsedWidth = navBarControl.CalcCollapsedPaneWidth();
                    // ExpandedWidth is read before collapsing and written back afterwards, so it
                    // keeps the value it had before the state change.
                    var expandedWidth = navBarControl.OptionsNavPane.ExpandedWidth;

                    if ((navBarControl.OptionsNavPane.NavPaneState == NavPaneState.Expanded) && (width <= collapsedWidth))
                    {
                        isProcessingNavBarControlLayout = true;
                        navBarControl.OptionsNavPane.NavPaneState = NavPaneState.Collapsed;
                        navBarControl.OptionsNavPane.ExpandedWidth = expandedWidth;
                    }
                    // This check runs after the first one against the possibly updated state;
                    // after a collapse the width is still at or below the collapsed width, so one
                    // call never both collapses and expands.
                    if ((navBarControl.OptionsNavPane.NavPaneState == NavPaneState.Collapsed) && (width > collapsedWidth))
                    {
                        isProcessingNavBarControlLayout = true;
                        navBarControl.OptionsNavPane.NavPaneState = NavPaneState.Expanded;
                        // The width measured at the start is written back after expanding, so the
                        // pane keeps that width.
                        navBarControl.Width = width;
                    }
                }
                finally
                {
                    // Clearing in finally means the guard cannot stay set after an exception.
                    isProcessingNavBarControlLayout = false;
                }
            }
        }

        // https://www.devexpress.com/Support/Center/Question/Details/Q491215/error-with-master-row-bands-in-gridview-detailmaster-view-when-view-caption-ends-with-a-space
        public static void HandleMasterRowGetRelationDisplayCaption<TMasterRowItem>(this GridView sender, MasterRowGetRelationNameEventArgs e) where TMasterRowItem : class
        {
            // Replaces the relation tab caption with the detail object's Name. Spaces are stripped
            // from the relation name to get a property name on TMasterRowItem, so "Order Lines"
            // looks up OrderLines. If that property's value is an INamedObject with a non-empty
            // Name, that Name becomes the caption. In every other case the caption is left
            // unchanged.
            var row = sender.GetRow(e.RowHandle) as TMasterRowItem;
            if (row != null)
            {
                string propertyName = null;
                if (!string.IsNullOrEmpty(e.RelationName))
                {
                    propertyName = e.RelationName.Replace(" ", "");
                }
                var propertyInfo = (propertyName != null) ? typeof(TMasterRowItem).GetProperty(propertyName) : null;
                if (propertyInfo != null)
                {
                    var named = propertyInfo.GetValue(row, null) as INamedObject;
                    if (named != null && !string.IsNullOrEmpty(named.Name))
                    {
                        e.RelationName = named.Name;
                    }
                }
            }
        }

        /// <summary>
        /// Read-only variant of the standard setup; it passes editable = false.
        /// </summary>
        public static void SetStandardGridViewProperties(this DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            bool editable = false;
            gridView.SetStandardGridViewProperties(editable);
        }

        /// <summary>
        /// Applies the common grid setup: no quick column hiding, no border, master-detail view
        /// limited to predefined details, whole-row focus, no group panel and no grouping. It also
        /// attaches the shared column header menu handler. OptionsBehavior.Editable comes from the
        /// argument.
        /// </summary>
        public static void SetStandardGridViewProperties(this DevExpress.XtraGrid.Views.Grid.GridView gridView, bool editable)
        {
            gridView.OptionsCustomization.AllowQuickHideColumns = false;
            // Removing the handler before adding it means repeated calls on the same view leave
            // exactly one subscription.
            gridView.PopupMenuShowing -= gridView_PopupMenuShowing;
            gridView.PopupMenuShowing += gridView_PopupMenuShowing;
            gridView.BorderStyle = BorderStyles.NoBorder;
            gridView.OptionsDetail.EnableMasterViewMode = true;
            // ShowOnlyPredefinedDetails belongs to the GridControl, so it applies to every view of
            // that control.
            gridView.GridControl.ShowOnlyPredefinedDetails = true; // https://www.devexpress.com/Support/Center/Question/Details/B178614
            gridView.OptionsBehavior.Editable = editable;
            gridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsCustomization.AllowGroup = false;
        }

        /// <summary>
        /// Sets AllowEdit on every column; the view-level OptionsBehavior.Editable still applies on
        /// top of these column flags.
        /// </summary>
        public static void SetGridViewColumnsEditable(this GridView gridView, bool editable)
        {
            foreach (GridColumn column in gridView.Columns)
            {
                column.SetGridViewColumnEditable(editable);
            }
        }

        /// <summary>
        /// An unknown column name is ignored, because GetColumnByColumnName returns null for it.
        /// </summary>
        public static void EnsureSetGridViewColumnEditableByColumnName(this GridView gridView, string columnName, bool editable)
        {
            var column = gridView.GetColumnByColumnName(columnName);
            if (column != null)
            {
                column.SetGridViewColumnEditable(editable);
            }
        }

        /// <summary>
        /// Null-safe; only the column's AllowEdit flag changes.
        /// </summary>
        public static void SetGridViewColumnEditable(this GridColumn column, bool editable)
        {
            if (column != null)
            {
                column.OptionsColumn.AllowEdit = editable;
            }
        }

        // https://www.devexpress.com/Support/Center/Question/Details/T297455#comment622661261
        private static void gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Applies only to the column header menu. It hides the best-fit, column chooser and
            // remove-column items, and makes Sort Descending start a new group. Items are found by
            // their localized caption, so this follows whatever GridLocalizer is active.
            if (e.MenuType == GridMenuType.Column)
            {
                e.Menu.EnsureSetGridMenuItemVisibleByStringId(GridStringId.MenuColumnBestFit, false);
                e.Menu.EnsureSetGridMenuItemVisibleByStringId(GridStringId.MenuColumnBestFitAllColumns, false);
                e.Menu.EnsureSetGridMenuItemVisibleByStringId(GridStringId.MenuColumnColumnCustomization, false);
                e.Menu.EnsureSetGridMenuItemVisibleByStringId(GridStringId.MenuColumnRemoveColumn, false);

                var menuItem = e.Menu.GetGridMenuItemByStringId(GridStringId.MenuColumnSortDescending);
                if (menuItem != null)
                {
                    menuItem.BeginGroup = true;
                }
            }
        }

        /// <summary>
        /// An item not found in the menu is skipped silently.
        /// </summary>
        private static void EnsureSetGridMenuItemVisibleByStringId(this DXPopupMenu menu, GridStringId id, bool visible)
        {
            var menuItem = menu.GetGridMenuItemByStringId(id);
            if (menuItem != null)
            {
                menuItem.Visible = visible;
            }
        }

        /// <summary>
        /// Returns the first item whose caption equals the active localizer's text for the id, or
        /// null when none matches; a custom item with the same caption would also match.
        /// </summary>
        private static DXMenuItem GetGridMenuItemByStringId(this DXPopupMenu menu, GridStringId id)
        {
            foreach (DXMenuItem menuItem in menu.Items)
            {
                if (menuItem.Caption == GridLocalizer.Active.GetLocalizedString(id))
                {
                    return menuItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up a column through the collection's name indexer. Any exception is swallowed and
        /// null returned, so every Ensure* method here treats an unknown name as a no-op.
        /// </summary>
        public static GridColumn GetColumnByColumnName(this GridView gridView, string columnName)
        {
            GridColumn column = null;
            try
            {
                column = gridView.Columns[columnName];
            }
            catch
            {
            }
            return column;
        }

        /// <summary>
        /// Removes the column from the view when found; an unknown name does nothing.
        /// </summary>
        public static void EnsureRemoveColumnByColumnName(this GridView gridView, string columnName)
        {
            var column = gridView.GetColumnByColumnName(columnName);
            if (column != null)
            {
                gridView.Columns.Remove(column);
            }
        }

        /// <summary>
        /// Sets visibility of a column found by name; an unknown name does nothing.
        /// </summary>
        public static void EnsureSetColumnVisibleByColumnName(this GridView gridView, string columnName, bool columnVisible)
        {
            var column = gridView.GetColumnByColumnName(columnName);
            if (column != null)
            {
                column.Visible = columnVisible;
            }
        }

        /// <summary>
        /// Sets the header caption of a column found by name; an unknown name does nothing.
        /// </summary>
        public static void EnsureSetColumnCaptionByColumnName(this GridView gridView, string columnName, string columnCaption)
        {
            var column = gridView.GetColumnByColumnName(columnName);
            if (column != null)
            {
                column.Caption = columnCaption;
            }
        }

        /// <summary>
        /// Uses a custom year-month-day pattern with 24-hour time and seconds.
        /// </summary>
        public static void EnsureSetColumnDateTimeDisplayFormatByColumnName(this GridView gridView, string columnName)
        {
            gridView.EnsureSetColumnDisplayFormatByColumnName(columnName, @"yyyy-MM-dd HH:mm:ss", FormatType.Custom);
        }

        /// <summary>
        /// The column may be null for an unknown name; the GridColumn overload it calls ignores
        /// null.
        /// </summary>
        public static void EnsureSetColumnDisplayFormatByColumnName(this GridView gridView, string columnName, string formatString, FormatType formatType)
        {
            var column = gridView.GetColumnByColumnName(columnName);
            column.EnsureSetColumnDisplayFormatByColumnName(formatString, formatType);
        }

        /// <summary>
        /// GridColumn form of the same fixed date-time pattern.
        /// </summary>
        public static void EnsureSetColumnDateTimeDisplayFormatByColumnName(this GridColumn column)
        {
            column.EnsureSetColumnDisplayFormatByColumnName(@"yyyy-MM-dd HH:mm:ss", FormatType.Custom);
        }

        /// <summary>
        /// Null-safe; sets both the format string and the format type together.
        /// </summary>
        public static void EnsureSetColumnDisplayFormatByColumnName(this GridColumn column, string formatString, FormatType formatType)
        {
            if (column != null)
            {
                column.DisplayFormat.FormatString = formatString;
                column.DisplayFormat.FormatType = formatType;
            }
        }

        /// <summary>
        /// Even printed rows get a light blue background; UseBackColor is turned on so the
        /// appearance applies the colour.
        /// </summary>
        public static void SetGridViewPrintAppearances(this GridViewPrintAppearances appearancePrint)
        {
            appearancePrint.EvenRow.BackColor = Color.FromArgb(232, 244, 251);
            appearancePrint.EvenRow.Options.UseBackColor = true;
        }

        // https://www.devexpress.com/Support/Center/Question/Details/A1394
        public static List<TRowBoundItemDataType> GetSelectedRowsData<TRowBoundItemDataType>(this GridView view)
        {
            // Returns the bound objects of the selected rows in GetSelectedRows order, or null
            // rather than an empty list when nothing is selected, so callers must check for null.
            // A row of another type makes the cast throw.
            List<TRowBoundItemDataType> list = null;
            var selectedRows = view.GetSelectedRows();
            if ((selectedRows != null) && selectedRows.Any())
            {
                list = new List<TRowBoundItemDataType>(selectedRows.Length);
                foreach (var selectedRow in selectedRows)
                {
                    list.Add((TRowBoundItemDataType) view.GetRow(selectedRow));
                }
            }
            return list;
        }

        // https://www.devexpress.com/Support/Center/Question/Details/Q447160
        public static List<TRowBoundItemDataType> GetFilteredData<TRowBoundItemDataType>(this ColumnView view)
        {
            // Treats indexes 0 to DataRowCount - 1 as row handles, which are the data rows left
            // after filtering, in view order. Returns an empty list, never null, when no rows
            // remain.
            var list = new List<TRowBoundItemDataType>();
            if (view.HasFilteredData())
            {
                for (int i = 0; i < view.DataRowCount; i++)
                {
                    list.Add((TRowBoundItemDataType) view.GetRow(i));
                }
            }
            return list;
        }

        public static bool HasFilteredData(this ColumnView view)
        {
            // True when the current filter leaves at least one data row.
            return view.DataRowCount > 0;
        }

        /// <summary>
        /// Event handler form of the extension below; a sender that is not a TreeList arrives as
        /// null and is ignored there.
        /// </summary>
        public static void HandleTreeListKeyDownToUseRightLeftArrowToExpandCollapse(object sender, KeyEventArgs e)
        {
            (sender as TreeList).UseRightLeftArrowToExpandCollapse(e);
        }

        /// <summary>
        /// With no modifier keys: Right expands a collapsed node that has children, otherwise it
        /// moves to the next visible node. Left collapses an expanded node, otherwise it moves to
        /// the previous visible node. Handled is set in both cases so the tree's default arrow
        /// handling does not also run.
        /// </summary>
        public static void UseRightLeftArrowToExpandCollapse(this TreeList treeList, KeyEventArgs e)
        {
            // https://www.devexpress.com/Support/Center/Question/Details/T357204
            // https://stackoverflow.com/questions/35749358/xtratreelist-how-to-expand-or-collapse-nodes-with-right-left-arrows-keys
            // http://documentation.devexpress.com/#WindowsForms/clsDevExpressXtraTreeListTreeListNodetopic
            if ((treeList != null) && (treeList.FocusedNode != null) && (e != null))
            {
                if (e.Modifiers == Keys.None)
                {
                    if (e.KeyCode == Keys.Right)
                    {
                        if (!treeList.FocusedNode.Expanded && treeList.FocusedNode.HasChildren)
                        {
                            treeList.FocusedNode.Expanded = true;
                        }
                        else
                        {
                            treeList.MoveNextVisible();
                        }
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Left)
                    {
                        if (treeList.FocusedNode.Expanded)
                        {
                            treeList.FocusedNode.Expanded = false;
                        }
                        else
                        {
                            treeList.MovePrevVisible();
                        }
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// A null colour turns UseBackColor off, so each appearance goes back to its default. A
        /// value sets both the colour and the flag.
        /// </summary>
        public static void SetAppearanceBackColor(this List<AppearanceObject> appearanceObjects, Color? backColor)
        {
            foreach (var appearanceObject in appearanceObjects)
            {
                if (backColor.HasValue)
                {
                    appearanceObject.BackColor = backColor.Value;
                }
                appearanceObject.Options.UseBackColor = backColor.HasValue;
            }
        }

        public static void SetBackColor(this TreeList treeList, Color? backColor)
        {
            // The empty area plus every column's cell appearance are collected so the whole tree
            // shows one background.
            var aos = new List<AppearanceObject>() {treeList.Appearance.Empty};
            for (int i = 0; i < treeList.Columns.Count; i++)
            {
                aos.Add(treeList.Columns[i].AppearanceCell);
            }
            aos.SetAppearanceBackColor(backColor);
        }

        public static void SetHighlightBackColor(this TreeList treeList, Color? highlightBackColor)
        {
            // Covers the selected row both when the tree has focus and when it has lost it.
            var aos = new List<AppearanceObject>() {treeList.Appearance.HideSelectionRow, treeList.Appearance.FocusedRow};
            aos.SetAppearanceBackColor(highlightBackColor);
        }

        public static void SetBackColorsForTreeListInNavBar(this TreeList treeList)
        {
            Color? backColor = null;
            Color? highlightBackColor = null;

            // Background comes from the current default skin's "Control" colour. If the skin lacks
            // that colour, both values stay null and the custom colours are cleared instead.
            Skin skin = CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
            var colorStr = "Control";
            if (skin.Colors.Contains(colorStr))
            {
                backColor = skin.Colors.GetColor(colorStr);
                // The fixed highlight is only used together with a skin background, never on its
                // own.
                highlightBackColor = Color.FromArgb(187, 195, 204);
            }

            treeList.SetBackColor(backColor);
            treeList.SetHighlightBackColor(highlightBackColor);
        }

        public static BarShortcut GetItemShortcutFromMenuOperationItem(this MenuOperationItem menuOperationItem)
        {
            // A null operation item gives a null shortcut.
            return (menuOperationItem != null) ? GetItemShortcut(menuOperationItem.ItemShortcutKey, menuOperationItem.ItemShortcutSecondKey, menuOperationItem.ItemShortcutDisplayText) : null;
        }

        public static BarShortcut GetItemShortcut(Keys? itemShortcutKey)
        {
            // Single key with no second key and no display text override.
            return GetItemShortcut(itemShortcutKey, null, null);
        }

        /// <summary>
        /// Builds a one- or two-key shortcut, or returns null when there is no first key. Display
        /// text is chosen in order: explicit text, then for a single key a short name from the
        /// table below, then the shortcut's own ToString. Example: Keys.Delete alone with no text
        /// shows "Del", while Control+Delete is not in the table and uses ToString.
        /// </summary>
        public static BarShortcut GetItemShortcut(Keys? itemShortcutKey, Keys? itemShortcutSecondKey, string itemShortcutDisplayText)
        {
            BarShortcut result = null;
            if (itemShortcutKey.HasValue)
            {
                result = (itemShortcutSecondKey.HasValue) ? new BarShortcut(itemShortcutKey.Value, itemShortcutSecondKey.Value) : new BarShortcut(itemShortcutKey.Value);
                if (string.IsNullOrEmpty(itemShortcutDisplayText) && !itemShortcutSecondKey.HasValue)
                {
                    itemShortcutDisplayText = GetReplacedItemShortcutDisplayText(itemShortcutKey);
                }
                if (string.IsNullOrEmpty(itemShortcutDisplayText))
                {
                    result.DisplayString = result.ToString();
                }
                else
                {
                    result.DisplayString = itemShortcutDisplayText;
                }
            }
            return result;
        }

        /// <summary>
        /// Exact-match table of short labels for a few keys. Any other value, including a listed
        /// key combined with modifiers, returns null.
        /// </summary>
        public static string GetReplacedItemShortcutDisplayText(Keys? keyCode)
        {
            string itemShortcutDisplayText = null;
            if (keyCode.HasValue)
            {
                if (keyCode.Value == Keys.Escape)
                {
                    itemShortcutDisplayText = @"Esc";
                }
                else if (keyCode.Value == Keys.Insert)
                {
                    itemShortcutDisplayText = @"Ins";
                }
                else if (keyCode.Value == Keys.Delete)
                {
                    itemShortcutDisplayText = @"Del";
                }
                else if (keyCode.Value == Keys.OemPeriod)
                {
                    itemShortcutDisplayText = @">";
                }
                else if (keyCode.Value == Keys.Oemcomma)
                {
                    itemShortcutDisplayText = @"<";
                }
                else if (keyCode.Value == Keys.Add)
                {
                    itemShortcutDisplayText = @"Num+";
                }
                else if (keyCode.Value == Keys.Subtract)
                {
                    itemShortcutDisplayText = @"Num-";
                }
            }
            return itemShortcutDisplayText;
        }

        // https://www.devexpress.com/Support/Center/Question/Details/Q186724#comment623431510
        public static void SetBarItemSuperTipWithItemShortcutByInvoke(this ISynchronizeInvoke invokeControl, BarItem barItemMessage, string messageFormat, params object[] args)
        {
            // From another thread it marshals onto the control's thread with Invoke, which blocks
            // until done; on the owning thread it runs directly. The lambda captures the caller's
            // args array.
            if (invokeControl.InvokeRequired)
            {
                invokeControl.Invoke(new MethodInvoker(() => barItemMessage.SetBarItemSuperTipWithItemShortcut(messageFormat, args)), null);
            }
            else
            {
                barItemMessage.SetBarItemSuperTipWithItemShortcut(messageFormat, args);
            }
        }

        /// <summary>
        /// The title comes from the caption plus shortcut text and the body from the formatted
        /// message. Returns false only for a null item.
        /// </summary>
        public static bool SetBarItemSuperTipWithItemShortcut(this BarItem barItemMessage, string messageFormat, params object[] args)
        {
            var result = (barItemMessage != null);
            if (result)
            {
                result = barItemMessage.SetBarItemSuperTip(GetToolTipTitleItemText(barItemMessage.Caption, barItemMessage.ItemShortcut), GetToolTipItemsTexts(messageFormat, args));
            }
            return result;
        }

        public static string GetToolTipTitleItemText(string itemCaption, BarShortcut itemShortcut)
        {
            // Example: caption "Delete" with a shortcut displaying "Del" gives "Delete (Del)"; a
            // null shortcut or Keys.None leaves the caption alone.
            string result = itemCaption;
            string itemShortcutDisplayString = itemShortcut.GetItemShortcutDisplayString();
            if (!string.IsNullOrEmpty(itemShortcutDisplayString))
            {
                result = string.Format("{0} ({1})", result, itemShortcutDisplayString);
            }
            return result;
        }

        public static string GetItemShortcutDisplayString(this BarShortcut itemShortcut)
        {
            // Keys.None counts as no shortcut; an empty DisplayString falls back to the shortcut's
            // ToString.
            string result = null;
            if ((itemShortcut != null) && (itemShortcut.Key != Keys.None))
            {
                result = (string.IsNullOrEmpty(itemShortcut.DisplayString)) ? itemShortcut.ToString() : itemShortcut.DisplayString;
            }
            return result;
        }

        public static IEnumerable<string> GetToolTipItemsTexts(string messageFormat, params object[] args)
        {
            // Returns null rather than an empty sequence when there is nothing to show;
            // GetSuperTip handles both.
            string messageItemText = GetToolTipItemText(messageFormat, args);
            return (string.IsNullOrEmpty(messageItemText)) ? null : new string[] {messageItemText};
        }

        public static string GetToolTipItemText(string messageFormat, params object[] args)
        {
            // The message goes through string.Format, so literal braces in it must be doubled; a
            // null format gives null.
            return (messageFormat != null) ? string.Format(messageFormat, args) : null;
        }

        public static void SetBarItemSuperTipByInvoke(this ISynchronizeInvoke invokeControl, BarItem barItemMessage, string toolTipTitleItemText, IEnumerable<string> toolTipItemsTexts)
        {
            // Same thread marshalling as above, for an already-built title and body texts.
            if (invokeControl.InvokeRequired)
            {
                invokeControl.Invoke(new MethodInvoker(() => barItemMessage.SetBarItemSuperTip(toolTipTitleItemText, toolTipItemsTexts)), null);
            }
            else
            {
                barItemMessage.SetBarItemSuperTip(toolTipTitleItemText, toolTipItemsTexts);
            }
        }

        public static bool SetBarItemSuperTip(this BarItem barItemMessage, string toolTipTitleItemText, IEnumerable<string> toolTipItemsTexts)
        {
            // Each call replaces any existing SuperTip with a newly built one; false only for a
            // null item.
            var result = (barItemMessage != null);
            if (result)
            {
                barItemMessage.SuperTip = GetSuperTip(toolTipTitleItemText, toolTipItemsTexts);
            }
            return result;
        }

        public static void SetBaseControlSuperTipByInvoke(this ISynchronizeInvoke invokeControl, BaseControl baseControl, string toolTipTitleItemText, IEnumerable<string> toolTipItemsTexts)
        {
            // Same thread marshalling, for a BaseControl instead of a bar item.
            if (invokeControl.InvokeRequired)
            {
                invokeControl.Invoke(new MethodInvoker(() => baseControl.SetBaseControlSuperTip(toolTipTitleItemText, toolTipItemsTexts)), null);
            }
            else
            {
                baseControl.SetBaseControlSuperTip(toolTipTitleItemText, toolTipItemsTexts);
            }
        }

        public static bool SetBaseControlSuperTip(this BaseControl baseControl, string toolTipTitleItemText, IEnumerable<string> toolTipItemsTexts)
        {
            // Same replacement logic as the bar item version; false only for a null control.
            var result = (baseControl != null);
            if (result)
            {
                baseControl.SuperTip = GetSuperTip(toolTipTitleItemText, toolTipItemsTexts);
            }
            return result;
        }

        public static SuperToolTip GetSuperTip(string toolTipTitleItemText, IEnumerable<string> toolTipItemsTexts)
        {
            // Adds the title item first, then one item per non-empty text, skipping empty entries.
            // When both inputs are empty, the result is a tooltip with no items.
            var superToolTip = new SuperToolTip();

            if (!string.IsNullOrEmpty(toolTipTitleItemText))
            {
                var toolTipItem = new ToolTipTitleItem();
                toolTipItem.Text = toolTipTitleItemText;
                superToolTip.Items.Add(toolTipItem);
            }
            if ((toolTipItemsTexts != null) && toolTipItemsTexts.Any())
            {
                foreach (var toolTipItemText in toolTipItemsTexts)
                {
                    if (!string.IsNullOrEmpty(toolTipItemText))
                    {
                        var toolTipItem = new ToolTipItem();
                        toolTipItem.Text = toolTipItemText;
                        superToolTip.Items.Add(toolTipItem);
                    }
                }
            }

            return superToolTip;
        }

        public static void ClearBarItemMessageByInvoke(this ISynchronizeInvoke invokeControl, BarItem barItemMessage)
        {
            // Clearing means the common empty image plus a null format, which leaves the caption
            // null.
            invokeControl.SetBarItemMessageByInvoke(barItemMessage, StatusMessageType.Clear, (int)ImageIndexesOfImageCollectionsForRibbon.Empty_Common, null);
        }

        public static void SetBarItemMessageByInvoke(this ISynchronizeInvoke invokeControl, BarItem barItemMessage, StatusMessageType statusMessageType, int imageIndex, string messageFormat, params object[] args)
        {
            // From another thread the lambda calls this same method, which then finds
            // InvokeRequired false on the owning thread and takes the else branch.
            if (invokeControl.InvokeRequired)
            {
                invokeControl.Invoke(new MethodInvoker(() => invokeControl.SetBarItemMessageByInvoke(barItemMessage, statusMessageType, imageIndex, messageFormat, args)), null);
            }
            else
            {
                // Appearance is never changed from this path, so the status type does not affect
                // the fore colour here.
                const bool SET_ITEM_APPEARANCE = false;
                barItemMessage.SetBarItemMessage(statusMessageType, SET_ITEM_APPEARANCE, imageIndex, messageFormat, args);
            }
        }

        private static void SetBarItemMessage(this BarItem barItemMessage, StatusMessageType statusMessageType, bool setItemApperance, int imageIndex, string messageFormat, params object[] args)
        {
            // Fore colour is changed only on request, using the colour mapped for the status type.
            if (setItemApperance)
            {
                barItemMessage.ItemAppearance.Normal.ForeColor = UIHelper.GetStatusMessageForeground(statusMessageType);
            }

            // A null format gives a null caption; otherwise the caption is formatted with args,
            // and the image index is always replaced.
            barItemMessage.Caption = (messageFormat != null) ? string.Format(messageFormat, args) : null;
            barItemMessage.ImageIndex = imageIndex;
        }

        /// <summary>
        /// Waliduje kontrolki dostawcy i dopisuje do <paramref name="validationSummary"/> po jednej linii
        /// z tekstem błędu reguły każdej niepoprawnej kontrolki.
        /// </summary>
        /// <returns>true, gdy wszystkie kontrolki są poprawne</returns>
        public static bool ValidateAndBuildValidationSummary(this DXValidationProvider validationProvider, System.Text.StringBuilder validationSummary)
        {
            // Validate runs every rule first; only then are the invalid controls listed. A control
            // whose rule is missing is listed by its Name. The builder is touched only when
            // validation fails.
            bool result = validationProvider.Validate();
            if (!result)
            {
                foreach (Control invalidControl in validationProvider.GetInvalidControls())
                {
                    var rule = validationProvider.GetValidationRule(invalidControl);
                    validationSummary.AppendLine((rule != null) ? rule.ErrorText : invalidControl.Name);
                }
            }
            return result;
        }

        // https://documentation.devexpress.com/#WindowsForms/CustomDocument883
        public static void InitializeProgressBar(ProgressBarControl progressBarControl, bool visible, int minimum, int maximum, int value, int step)
        {
            // Minimum and Maximum are set before Position, so the position is applied against the
            // new range; Step is set last.
            progressBarControl.Visible = visible;
            progressBarControl.Properties.Minimum = minimum;
            progressBarControl.Properties.Maximum = maximum;
            progressBarControl.Position = value;
            progressBarControl.Properties.Step = step;
        }

        /// <summary>
        /// Creates a tabbed root dock panel docked at the bottom, with tabs on the left, no left or
        /// right docking, no close button and fixed 408x250 sizes. When suspendLayout is true, the
        /// caller must resume layout after adding content.
        /// </summary>
        public static DockPanel CreateRootPanelContainer(this DockManager dockManager, bool suspendLayout)
        {
            DockPanel dockPanel = new DockPanel();
            if (suspendLayout)
            {
                dockPanel.SuspendLayout();
            }
            // The panel joins the manager's root panels before its Dock and other options are set.
            dockManager.RootPanels.AddRange(new DockPanel[] { dockPanel });

            dockPanel.Dock = DockingStyle.Bottom;
            dockPanel.FloatVertical = true;
            dockPanel.Options.AllowDockLeft = false;
            dockPanel.Options.AllowDockRight = false;
            dockPanel.Options.ShowCloseButton = false;
            dockPanel.Tabbed = true;
            dockPanel.TabsPosition = DevExpress.XtraBars.Docking.TabsPosition.Left;
            dockPanel.TabsScroll = true;
            dockPanel.Location = new Point(292, 178);
            dockPanel.Size = new Size(408, 250);
            dockPanel.OriginalSize = new Size(408, 250);
            dockPanel.FloatSize = new Size(408, 250);

            return dockPanel;
        }

        // http://reference.devexpress.com/#WindowsForms/DevExpressXtraBarsRibbonRibbonControlclassControlstopic
        // https://www.devexpress.com/Support/Center/Question/Details/T254582
        // http://reference.devexpress.com/#winforms/DevExpressXtraBarsDockingDockPanelclassSelectedDockPanelstopic
        public static void ActivateControls(this DockPanel dockPanel, bool active)
        {
            // Only floating panels are shown or hidden. When the panel's root container floats,
            // the whole container is toggled; otherwise the panel is toggled only if it floats
            // itself. Docked panels are left alone.
            if (dockPanel != null)
            {
                if ((dockPanel.RootPanel != null) && (dockPanel.RootPanel.Dock == DockingStyle.Float))
                {
                    dockPanel.RootPanel.Visible = active;
                }
                else if (dockPanel.Dock == DockingStyle.Float)
                {
                    dockPanel.Visible = active;
                }
            }
        }

        // http://www.devexpress.com/Support/Center/Question/Details/S14223
        // http://www.devexpress.com/Support/Center/Question/Details/Q496874/how-to-create-and-use-the-default-skin-in-my-application
        public static void InitSkins()
        {
            // Form skinning is switched on, then the application-wide default skin is set from the
            // launcher option's skin name.
            SkinManager.EnableFormSkins();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(ApplicationLauncherVeryAdvancedOption.DefaultSkinName);
        }
    }
}
