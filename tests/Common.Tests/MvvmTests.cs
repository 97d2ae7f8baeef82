/*
 * Tests change notification in the MVVM types. TrulyObservableCollection must report both changes
 * to its membership and property changes of the items it currently holds. BindableModel and
 * BindableViewModel must raise PropertyChanged only when a value actually differs.
 */
using System.Collections.Generic;
using Common.MVVM;
using Xunit;

namespace Common.Tests
{
    public class MvvmTests
    {
        [Fact]
        public void TrulyObservableCollection_RaisesItemChangedOnAddRemoveAndItemChange()
        {
            int raised = 0;
            BindableModel item = new();
            TrulyObservableCollection<BindableModel> items = new();
            items.ItemChanged += () => raised++;
            items.Add(item);
            Assert.Equal(1, raised);
            // A property change on an item the collection holds counts as a collection change.
            item.IsDeleted = true;
            Assert.Equal(2, raised);
            items.Remove(item);
            Assert.Equal(3, raised);
            // Once the item is removed, its changes no longer reach the collection.
            item.IsDeleted = false;
            Assert.Equal(3, raised);
            items.Add(item);
            items.Clear();
            // Add and Clear each raise the event once, taking the count from 3 to 5, and Clear
            // unhooks the item just as Remove does.
            Assert.Equal(5, raised);
            item.IsDeleted = true;
            Assert.Equal(5, raised);
        }

        [Fact]
        public void IsDeletedAndCloseDialog_NotifyOnlyOnARealChange()
        {
            List<string> names = new();
            BindableModel model = new();
            model.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            model.IsDeleted = true;
            model.IsDeleted = true;
            Assert.Equal(new[] { "IsDeleted" }, names);

            names.Clear();
            BindableViewModel viewModel = new();
            viewModel.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            // CloseDialog starts as null, so setting it to null raises nothing. The following
            // true, repeated true and null give two notifications.
            viewModel.CloseDialog = null;
            viewModel.CloseDialog = true;
            viewModel.CloseDialog = true;
            viewModel.CloseDialog = null;
            Assert.Equal(new[] { "CloseDialog", "CloseDialog" }, names);
        }
    }
}
