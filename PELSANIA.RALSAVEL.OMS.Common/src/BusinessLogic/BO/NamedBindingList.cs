/*
 * BindingList with a Name that only this class and its subclasses can set. The constructor that
 * takes a list wraps that list through BindingList(IList<T>), so changes go to the given list.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.BO
{
    public class NamedBindingList<T> : BindingList<T>, INamedObject
    {
        string name;
        public string Name
        {
            get { return name; }
            protected set { name = value; }
        }

        public NamedBindingList()
            :this(null)
        { }

        public NamedBindingList(string name)
        {
            Name = name;
        }

        public NamedBindingList(string name, IList<T> list)
            : base(list)
        {
            Name = name;
        }
    }
}
