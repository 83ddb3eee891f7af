using System.Collections.Generic;
using System.ComponentModel;
using System;
using System.Collections;

namespace WelreTro.Utils {
    /// <summary>
    /// Holds a collection of property comparer to compare entire rows of an object.
    /// </summary>
    public class PropertyComparerCollection<T> : IComparer<T> {
        /// <summary>
        /// Sort descriptions are kept as passed in, so SortDescriptions can report them back
        /// unchanged.
        /// </summary>
        private readonly ListSortDescriptionCollection sorts;
        private readonly PropertyComparer<T>[] comparers;

        public ListSortDescriptionCollection Sorts {
            get {
                return sorts;
            }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PropertyComparerCollection{T}"/> with the specified set of sort descriptions.
        /// </summary>
        public PropertyComparerCollection(ListSortDescriptionCollection sorts) {
            if (sorts == null) {
                throw new ArgumentNullException("sorts");
            }
            this.sorts = sorts;
            var comparers = new List<PropertyComparer<T>>();
            // Comparers follow the order of the descriptions, so the first one is the primary key
            // and later ones only break ties.
            foreach (ListSortDescription description in sorts) {
                comparers.Add(new PropertyComparer<T>(description.PropertyDescriptor, description.SortDirection == ListSortDirection.Descending));
            }
            this.comparers = comparers.ToArray();
        }

        public PropertyDescriptor PrimaryProperty {
            get {
                // Null when the collection holds no descriptions, matching an unsorted list.
                return comparers.Length == 0 ? null : comparers[0].Property;
            }
        }

        public ListSortDirection PrimaryDirection {
            get {
                // With no descriptions this falls back to Ascending rather than throwing.
                return comparers.Length == 0 ? ListSortDirection.Ascending : (comparers[0].Descending == false ? ListSortDirection.Ascending : ListSortDirection.Descending);
            }
        }

        /// <summary>
        /// The first comparer that finds a difference decides the order. If all of them tie, or
        /// none exist, the result is 0 and the rows count as equal.
        /// </summary>
        int IComparer<T>.Compare(T x, T y) {
            int result = 0;
            for (int i = 0; i < comparers.Length; i++) {
                result = comparers[i].Compare(x, y);
                if (result != 0) {
                    break;
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Defines a property/type comparer as specified by a property descriptor and a sort direction.
    /// </summary>
    public class PropertyComparer<T> : IComparer<T> {
        private readonly bool descending;
        private readonly PropertyDescriptor property;

        /// <summary>
        /// Gets a boolean that if true indicates the comparer is for sorting descending. If false, the comparer is for sorting ascending.
        /// </summary>
        public bool Descending {
            get {
                return descending;
            }
        }

        /// <summary>
        /// Gets the property descriptor that describes the property this object will be compared against.
        /// </summary>
        public PropertyDescriptor Property {
            get {
                return property;
            }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PropertyComparer{T}"/> using the given property descriptor and sort direction..
        /// </summary>
        /// <param name="property">The property descriptor to compare with.</param>
        /// <param name="descending">A boolean true if sorting is to occur in a descending manner; otherwise ascending.</param>
        public PropertyComparer(PropertyDescriptor property, bool descending) {
            if (property == null) {
                throw new ArgumentNullException("property");
            }
            this.descending = descending;
            this.property = property;
        }

        /// <summary>
        /// Defines the sort order of this object when compared against the specified target.
        /// </summary>
        /// <param name="x">The current object sending the Compare command.</param>
        /// <param name="y">The current object receiving the Compare command.</param>
        /// <returns>A value indicating the sort order of this object when compared against the comparison target.</returns>
        public int Compare(T x, T y) {
            // Comparer.Default orders null before any value. It throws when neither value
            // implements IComparable.
            int result = Comparer.Default.Compare(property.GetValue(x), property.GetValue(y));
            // Descending order is made by negating the ascending result, so equal values still
            // return 0.
            return descending == false ? result : -result;
        }
    }
}
