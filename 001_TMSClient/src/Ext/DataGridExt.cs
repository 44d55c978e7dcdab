/*
 * Attached properties that keep a DataGrid's on-screen selection and a per-row IsSelected flag in
 * step. IsSelectedAll pushes true or false into every item's flag, while SyncRowState hooks
 * SelectionChanged so that rows dropped from the grid's selection have their flag cleared. The
 * private IsRunning flag is shared between the two: the select-all callback raises it for its
 * whole run, and the selection handler does nothing while it is set, so flags written by
 * select-all, and the UnselectAll call it makes, are not undone by the handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace TMS.Client.Ext
{
    public class DataGridExt : DependencyObject
    {
        /// <summary>
        /// Has no public accessors; only this class reads or writes it, one value per grid.
        /// </summary>
        private static readonly DependencyProperty IsRunningProperty
            = DependencyProperty.RegisterAttached(
                "IsRunning",
                typeof(bool),
                typeof(DataGridExt),
                new PropertyMetadata(false));

        private static bool GetIsRunning(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsRunningProperty);
        }

        private static void SetIsRunning(DependencyObject obj, bool value)
        {
            obj.SetValue(IsRunningProperty, value);
        }

        public static readonly DependencyProperty SyncRowStateProperty
            = DependencyProperty.RegisterAttached(
                "SyncRowState",
                typeof(bool),
                typeof(DataGridExt),
                new PropertyMetadata(false, OnSyncRowStateChanged));

        public static bool GetSyncRowState(DependencyObject obj)
        {
            return (bool)obj.GetValue(SyncRowStateProperty);
        }

        public static void SetSyncRowState(DependencyObject obj, bool value)
        {
            obj.SetValue(SyncRowStateProperty, value);
        }

        /// <summary>
        /// Nullable so a header checkbox can be in its indeterminate state; null leaves every row
        /// as it is. The default is false, so assigning false to a fresh grid fires no callback and
        /// clears nothing.
        /// </summary>
        public static readonly DependencyProperty IsSelectedAllProperty
           = DependencyProperty.RegisterAttached(
               "IsSelectedAll",
               typeof(bool?),
               typeof(DataGridExt),
               new PropertyMetadata(false, OnIsSelectedAllChanged));

        public static bool? GetIsSelectedAll(DependencyObject obj)
        {
            return (bool?)obj.GetValue(IsSelectedAllProperty);
        }

        public static void SetIsSelectedAll(DependencyObject obj, bool? value)
        {
            obj.SetValue(IsSelectedAllProperty, value);
        }


        private static void OnIsSelectedAllChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            SetIsRunning(obj, true);
            DataGrid dataGrid = obj as DataGrid;
            if (dataGrid != null)
            {
                if (e.NewValue == null)
                {
                    // do nothing
                }
                else if (e.NewValue.Equals(true))
                {
                    // Each item is handled by its runtime type: a DataRowView needs an
                    // "IsSelected" column in its table, a Models.Selectable has its property set,
                    // and any other item is skipped.
                    foreach (var item in dataGrid.Items)
                    {
                        if (item is DataRowView)
                        {
                            (item as DataRowView).Row["IsSelected"] = "True";
                        }
                        else if (item is Models.Selectable)
                        {
                            (item as Models.Selectable).IsSelected = true;
                        }
                    }
                }
                else if (e.NewValue.Equals(false))
                {
                    foreach (var item in dataGrid.Items)
                    {
                        if (item is DataRowView)
                        {
                            (item as DataRowView).Row["IsSelected"] = "False";
                        }
                        else if (item is Models.Selectable)
                        {
                            (item as Models.Selectable).IsSelected = false;
                        }
                    }
                    // Clears the grid's own selection too; any SelectionChanged this raises while
                    // IsRunning is still true is ignored by the handler.
                    dataGrid.UnselectAll();
                }
            }
            SetIsRunning(obj, false);
        }

        private static void OnSyncRowStateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DataGrid dataGrid = obj as DataGrid;
            if (dataGrid != null)
            {
                // The handler is attached only on a false-to-true change and detached only on
                // true-to-false, so repeated assignments of the same value never add a second
                // subscription.
                if (e.OldValue.Equals(false) && e.NewValue.Equals(true))
                {
                    dataGrid.SelectionChanged += SelectionChanged;
                }
                else if (e.OldValue.Equals(true) && e.NewValue.Equals(false))
                {
                    dataGrid.SelectionChanged -= SelectionChanged;
                }
            }
        }

        private static void SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            bool isRunning = GetIsRunning(grid);
            // While select-all is running the handler exits at once, leaving the flags it just
            // wrote.
            if (!isRunning)
            {
                IList items = grid.SelectedItems;
                ItemCollection ss = grid.Items;
                // Items are matched to SelectedItems by reference; an item found there is left
                // untouched, so this handler only clears flags and never sets one to true.
                foreach (var item in grid.Items)
                {
                    bool selected = false;
                    foreach (var item1 in grid.SelectedItems)
                    {
                        if (item == item1)
                        {
                            selected = true;
                            break;
                        }
                    }

                    if (!selected)
                    {
                        if (item is DataRowView)
                        {
                            (item as DataRowView).Row["IsSelected"] = false;
                        }
                        else if (item is Models.Selectable)
                        {
                            (item as Models.Selectable).IsSelected = false;
                        }
                    }
                }
            }
        }
    }
}
