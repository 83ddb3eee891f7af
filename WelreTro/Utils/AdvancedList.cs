/*
 * Extends BindingList with sorting on one or more properties. ApplySort builds a
 * PropertyComparerCollection from the sort descriptions, sorts a copy of the items and writes them
 * back in place. It then keeps that comparer so IsSortedCore, SortDirectionCore, SortPropertyCore
 * and SortDescriptions can report the first sort key. Single-property sorts requested through the
 * binding framework reach ApplySortCore and take the same path. Filtering throws
 * NotSupportedException.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System;
using System.Collections;

namespace WelreTro.Utils {
    [Serializable]
    public class AdvancedList<T> : BindingList<T>, IBindingListView {
        /// <summary>
        /// Null means unsorted; it is assigned only after every item has been written back in
        /// sorted order.
        /// </summary>
        private PropertyComparerCollection<T> sorts;

        public AdvancedList() { }

        public T ItemOf(int index) {
            return Items[index];
        }

        public void AddRange(IEnumerable<T> collection) {
            foreach (T item in collection) {
                base.Add(item);
            }
        }

        public AdvancedList(IEnumerable<T> collection) {
            foreach (T item in collection) {
                base.Add(item);
            }
        }

        protected override bool IsSortedCore {
            get {
                return sorts != null;
            }
        }

        protected override void RemoveSortCore() {
            // Only the reported sort state is cleared; the items keep their sorted order.
            sorts = null;
        }

        protected override bool SupportsSortingCore {
            get {
                return true;
            }
        }

        protected override ListSortDirection SortDirectionCore {
            get {
                return sorts != null ? sorts.PrimaryDirection : ListSortDirection.Ascending;
            }
        }

        protected override PropertyDescriptor SortPropertyCore {
            get {
                return sorts != null ? sorts.PrimaryProperty : null;
            }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction) {
            ApplySort(new ListSortDescriptionCollection(new ListSortDescription[] { new ListSortDescription(prop, direction) }));
        }

        public void ApplySort(ListSortDescriptionCollection sortCollection) {
            bool oldVal = RaiseListChangedEvents;
            // With events off, the SetItem calls below raise no per-item change notifications.
            RaiseListChangedEvents = false;
            try {
                var sorts = new PropertyComparerCollection<T>(sortCollection);
                // Sorting runs on a copy so the list is not reordered while it is being rewritten;
                // List.Sort is unstable, so items equal on every key may swap places.
                List<T> itemsList = new List<T>(this);
                itemsList.Sort(sorts);
                int i = 0;
                foreach (T item in itemsList) {
                    SetItem(i++, item);
                }
                // If a comparer throws during Sort, this line is skipped and the earlier sort
                // state remains.
                this.sorts = sorts;
            } finally {
                RaiseListChangedEvents = oldVal;
                // Being in finally, one Reset notification goes out even when sorting fails.
                ResetBindings();
            }
        }

        #region IBindingListView Members

        string IBindingListView.Filter {
            get {
                throw new NotSupportedException();
            }
            set {
                throw new NotSupportedException();
            }
        }

        void IBindingListView.RemoveFilter() {
            throw new NotSupportedException();
        }

        ListSortDescriptionCollection IBindingListView.SortDescriptions {
            get {
                // Null when no sort is applied.
                return sorts != null ? sorts.Sorts : null;
            }
        }

        bool IBindingListView.SupportsAdvancedSorting {
            get {
                return true;
            }
        }

        bool IBindingListView.SupportsFiltering {
            get {
                return false;
            }
        }

        #endregion

    }
}
