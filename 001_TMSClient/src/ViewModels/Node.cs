/*
 * Mutable tree node in which each setter stores its value and raises PropertyChanged under the
 * property's name, so bound views refresh. Parent, ParentId and Children are assigned
 * independently, and nothing here keeps them consistent. Tag1 to Tag5 are untyped slots whose
 * meaning is left to callers.
 */
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.ObjectModel;

namespace TMS.Client.ViewModels
{
    public class Node : NotificationObject
    {
        private int? _id;
        private int? _parentId;
        private string _name;
        /// <summary>
        /// Selection and expansion both start false.
        /// </summary>
        private bool _isSelected = false;
        private bool _isExpanded = false;
        private Node _parent;
        /// <summary>
        /// Children starts null, so a caller must assign a collection before adding to it. Adding
        /// items raises the collection's own change events, not PropertyChanged for Children.
        /// </summary>
        private ObservableCollection<Node> _children;
        private object _tag1;
        private object _tag2;
        private object _tag3;
        private object _tag4;
        private object _tag5;
        public int? Id
        {
            get { return this._id; }
            set
            {
                _id = value;
                base.RaisePropertyChanged("Id");
            }
        }
        public int? ParentId
        {
            get { return this._parentId; }
            set
            {
                _parentId = value;
                base.RaisePropertyChanged("ParentId");
            }
        }
        public string Name
        {
            get { return this._name; }
            set
            {
                _name = value;
                base.RaisePropertyChanged("Name");
            }
        }
        public bool IsExpanded
        {
            get { return this._isExpanded; }
            set
            {
                _isExpanded = value;
                base.RaisePropertyChanged("IsExpanded");
            }
        }
        public bool IsSelected
        {
            get { return this._isSelected; }
            set
            {
                _isSelected = value;
                base.RaisePropertyChanged("IsSelected");
            }
        }
        /// <summary>
        /// Assigning Parent neither adds this node to the parent's Children nor updates ParentId.
        /// </summary>
        public Node Parent
        {
            get { return this._parent; }
            set
            {
                _parent = value;
                base.RaisePropertyChanged("Parent");
            }
        }

        public ObservableCollection<Node> Children
        {
            get { return this._children; }
            set
            {
                _children = value;
                base.RaisePropertyChanged("Children");
            }
        }


        /// <summary>
        /// Tags are object-typed, so readers must cast them. Only assigning the property notifies;
        /// changing a tag's contents in place does not.
        /// </summary>
        public object Tag1
        {
            get { return this._tag1; }
            set
            {
                _tag1 = value;
                base.RaisePropertyChanged("Tag1");
            }
        }

        public object Tag2
        {
            get { return this._tag2; }
            set
            {
                _tag2 = value;
                base.RaisePropertyChanged("Tag2");
            }
        }
        public object Tag3
        {
            get { return this._tag3; }
            set
            {
                _tag3 = value;
                base.RaisePropertyChanged("Tag3");
            }
        }
        public object Tag4
        {
            get { return this._tag4; }
            set
            {
                _tag4 = value;
                base.RaisePropertyChanged("Tag4");
            }
        }
        public object Tag5
        {
            get { return this._tag5; }
            set
            {
                _tag5 = value;
                base.RaisePropertyChanged("Tag5");
            }
        }
    }



}
