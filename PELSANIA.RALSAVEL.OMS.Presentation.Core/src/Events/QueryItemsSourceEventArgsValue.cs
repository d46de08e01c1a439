/*
 * Payload of an items-source query event: a list that handlers fill in place, since the setter is
 * private and only the constructor assigns it.
 */
using System.Collections.Generic;

using PELSANIA.RALSAVEL.OMS.Common.Events;

namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Events
{
 
    public class QueryItemsSourceEventArgsValue
    {
        List<string> itemsSource;
        public List<string> ItemsSource 
        {
            get { return itemsSource; }
            private set { itemsSource = value; }
        }

        public QueryItemsSourceEventArgsValue(List<string> itemsSourcel)
        {
            ItemsSource = itemsSourcel;
        }
    }
}
