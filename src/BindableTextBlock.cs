/*
 * Mirrors a bindable ObservableCollection of Inline objects into the TextBlock's Inlines,
 * optionally keeping only the newest MaxInlines entries. When InlineList is set, the static
 * callback detaches from the old collection, refills Inlines from the new one and subscribes
 * InlineCollectionChanged. That handler then applies later adds, removes and resets one change at
 * a time. Both paths raise PropertyChanged for "InlineList".
 */
using System;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Documents;
using System.Collections.ObjectModel;
using System.Windows;
using System.Collections.Specialized;
using System.Windows.Threading;
using System.Xml.Linq;
using System.Linq;


namespace Elvelor.Terminal
{
    public class BindableTextBlock : TextBlock, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The callback runs on every new InlineList value; the default is null, so nothing is
        /// shown until a collection is assigned.
        /// </summary>
        public static readonly DependencyProperty InlineListProperty = DependencyProperty.Register("InlineList",
                            typeof(ObservableCollection<Inline>), typeof(BindableTextBlock),
                            new UIPropertyMetadata(null, OnPropertyChanged));
        /// <summary>
        /// The default of -1 means no limit; any value of zero or more caps how many of the newest
        /// inlines are shown.
        /// </summary>
        public static readonly DependencyProperty MaxInlinesProperty = DependencyProperty.RegisterAttached("MaxInlines",
                            typeof(int), typeof(BindableTextBlock), new PropertyMetadata(-1));

        public ObservableCollection<Inline> InlineList
        {
            get { return (ObservableCollection<Inline>)GetValue(InlineListProperty); }
            set { SetValue(InlineListProperty, value); }
        }
        public int MaxInlines
        {
            get { return (int)GetValue(MaxInlinesProperty); }
            set { SetValue(MaxInlinesProperty, value); }
        }
        private static void OnPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var textBlock = sender as BindableTextBlock;

            //remove handler for oldValue.CollectionChanged
            var oldValue = e.OldValue as ObservableCollection<Inline>;
            if (oldValue != null)
            {
                // Detaching keeps a replaced collection from still pushing items into this block.
                oldValue.CollectionChanged -= new NotifyCollectionChangedEventHandler(textBlock.InlineCollectionChanged);
            }
            //add handler for newValue.CollectionChanged (if possible)
            var newValue = e.NewValue as ObservableCollection<Inline>;
            if (newValue != null)
            {
                // Clearing first makes the block reflect only the new collection, with nothing
                // left over from the old one.
                textBlock.Inlines.Clear();
                if ((int)sender.GetValue(MaxInlinesProperty) >= 0)
                {
                    // Skipping Count minus the cap keeps the newest entries: with 5 items and
                    // MaxInlines 3, Skip(2) shows the last 3. When the cap exceeds the count, the
                    // skip is negative and every item is shown.
                    textBlock.Inlines.AddRange(newValue.Skip(newValue.Count - (int)sender.GetValue(MaxInlinesProperty)));
                }
                else
                {
                    textBlock.Inlines.AddRange(newValue);
                }
                // The subscription comes after the initial fill, so the bulk copy and later
                // single-change updates do not overlap.
                newValue.CollectionChanged += new NotifyCollectionChangedEventHandler(textBlock.InlineCollectionChanged);
            }
            // raise change event
            var handler = (textBlock.PropertyChanged);
            if (handler != null)
                handler(textBlock, new PropertyChangedEventArgs("InlineList"));
        }
        /// <summary>
        /// Only Add, Remove and Reset change Inlines; any other action leaves them as they are but
        /// still raises PropertyChanged.
        /// </summary>
        private void InlineCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    this.Inlines.Add((Inline)item);
                }

                if (MaxInlines >= 0 && Inlines.Count > MaxInlines)
                {
                    // Reverse puts the newest first, so skipping MaxInlines leaves only the oldest
                    // surplus: 4 inlines with a cap of 3 removes the first one. Enumerable.Reverse
                    // buffers the sequence, so removing items inside the loop does not disturb the
                    // enumeration.
                    foreach (var item in Inlines.Reverse().Skip(MaxInlines))
                    {
                        Inlines.Remove(item);
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var item in e.OldItems)
                {
                    this.Inlines.Remove((Inline)item);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                this.Inlines.Clear();
            }
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs("InlineList"));
        }
    }
}
