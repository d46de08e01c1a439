using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.BO.Filtering;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Presentation
{
    public class BrowserControlsTests
    {
        public class Item : IExtendedBindingListChild<Item>
        {
            public string Name { get; set; }
            public ExtendedBindingList<Item> ParentList { get; set; }
        }

        public class ItemList : ChildLimitedExtendedBindingList<Item>
        {
            readonly string[] names;
            /// <summary>
            /// The control is passed as the ISynchronizeInvoke that the list uses for calls made on
            /// the UI thread.
            /// </summary>
            public ItemList(ISynchronizeInvoke control, params string[] names) : base(control) { this.names = names; }
            /// <summary>
            /// Items come from GetPreparedItems, never from data rows.
            /// </summary>
            protected override Item CreateItemFromDataRow(DataRow dataRow) { return null; }
            public override IEnumerable<Item> GetPreparedItems() { return names.Select(n => new Item { Name = n }).ToList(); }
        }

        class ItemBrowser : GenericDroppableBrowserControl<ItemList, Item>
        {
            readonly string[] names;
            public ItemBrowser(params string[] names) { this.names = names; }
            /// <summary>
            /// The grid control is the synchronising object of the list.
            /// </summary>
            protected override ItemList CreateDataSourceList() { return new ItemList(gridControl, names); }
            protected override void InitializeColumns() { gridView.Columns.Add(new GridColumn { FieldName = "Name", Visible = true }); }
        }

        [Fact]
        public void MovedItemsChangeListsAndAreTrackedOnTheTarget()
        {
            var unassigned = new ItemBrowser("a", "b", "c");
            var assigned = new ItemBrowser();
            unassigned.RefreshDataSource();
            assigned.RefreshDataSource();
            // Tracking must be on before the move, or InsertedItems stays empty.
            assigned.GetCurrentDataSource().TrackMovedItems = true;
            int changes = 0;
            assigned.SelectionChangedChanged += (s, e) => changes++;

            // ToList copies the items first, since moving them changes the source list during
            // enumeration.
            assigned.MoveItems(unassigned.GetFilteredData().Take(2).ToList());

            Assert.Equal(new[] { "c" }, unassigned.GetFilteredData().Select(i => i.Name));
            Assert.Equal(new[] { "a", "b" }, assigned.GetCurrentDataSource().InsertedItems.Select(i => i.Name));
            Assert.True(assigned.HasFilteredDataRows());
            // The event is raised at least once by the move.
            Assert.True(changes > 0);
        }

        [Fact]
        public void LoadingEditBoxAsksForItemsAndNormalisesTheServerName()
        {
            var box = new LoadingEditBoxHolderControl();
            box.QueryItemsSource += (s, e) => e.Value.ItemsSource.AddRange(new[] { "db1", "db2" });
            int applied = 0;
            box.Apply += (s, e) => applied++;

            // Raises QueryItemsSource, whose handler fills the combo's items.
            box.ForceQueryItemsSource();
            // Spaces and "." are normalised to "localhost". EnsureServerName also writes the
            // result back to Text, and Apply is not raised.
            box.Text = " . ";

            Assert.Equal(2, box.ComboBoxEdit.Properties.Items.Count);
            Assert.Equal("localhost", box.EnsureServerName());
            Assert.Equal("localhost", box.Text);
            Assert.Equal(0, applied);
        }

        [Fact]
        public void ComboBoxEditStateFillsTheEditorAndSelectsItsValue()
        {
            var state = new GenericComboBoxEditState<string>("kierunek", "Kierunek transferu", new List<IGenericComboBoxEditItem<string>>
                { new GenericComboBoxEditItem<string>("1", "Wysyłka"), new GenericComboBoxEditItem<string>("2", "Odbiór") });
            // The selected value is the item's key "2", not its text.
            state.SelectedItemValue = "2";
            var combo = new ComboBoxEdit();

            Assert.True(combo.ExFillComboBoxEdit(state));

            Assert.Equal(2, combo.Properties.Items.Count);
            Assert.Equal("2", combo.ExGetSelectedItemValue<string>());
            Assert.Equal("Kierunek transferu", ((IComboBoxEditState)state).ExGetEditStateCaption());
        }
    }
}
