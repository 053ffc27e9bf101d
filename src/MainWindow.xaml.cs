/*
 * Animates four sorting algorithms over a 35-value array, drawn as a row of coloured bars on a
 * canvas. The user picks a data order with radio buttons and clicks Select, which fills items,
 * redraws, locks the data controls and unlocks the sort buttons. Each sort button locks the sort
 * buttons and starts a background thread that changes the shared items and colors arrays,
 * redrawing through Dispatcher.Invoke and sleeping ThreadSleepTimer milliseconds after each
 * visible step. When a sort ends it redraws and unlocks the data controls, so new data must be
 * chosen before sorting again.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Diagnostics;

namespace Sort_O_Matic
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region DataMembers
        /// <summary>
        /// Sets the length of items, colors and rectangles; the fixed data sets below also hold
        /// exactly 35 values, and updatesRectangletoItems indexes items up to this count.
        /// </summary>
        int NumberOfItems = 35;
        /// <summary>
        /// Largest value a bar can show; getCanvasSize divides the usable canvas height by it, and
        /// GetRandomArray draws values from 0 to this number.
        /// </summary>
        int ItemValueRange = 100;
        int MinBarHeight = 3;
        int ThreadSleepTimer = 125;// 125 milliseconds default 

        /// <summary>
        /// Shared between the UI thread and the sorting thread; sorts change it in place while
        /// every redraw reads it.
        /// </summary>
        int[] items; //Array that holds sorting values

        Random rand = new Random();


        /// <summary>
        /// Pixels of bar height per unit of item value, set by getCanvasSize once the canvas has
        /// been laid out.
        /// </summary>
        double HeightScale;
        double BarWidth;


        SolidColorBrush gray  = new SolidColorBrush(Colors.Gray);
        SolidColorBrush red   = new SolidColorBrush(Colors.Red);
        SolidColorBrush black = new SolidColorBrush(Colors.Black);
        SolidColorBrush white = new SolidColorBrush(Colors.White);
        /// <summary>
        /// Parallel to items: colors[i] is the brush bar i gets on the next redraw, so sorts
        /// recolour by writing here rather than touching the rectangles.
        /// </summary>
        SolidColorBrush[] colors; //Color for each rectangle

        Rectangle[] rectangles; //Create one rectangle for each item

        #endregion

        public MainWindow()
        {
            InitializeComponent();
            // Sort buttons stay off until btn_Select_Click supplies data; the array below holds
            // zeros until then.
            DisableSortBtns(); //Disable Start Sort Button until data has been created
            items = new int[NumberOfItems]; //Initialize array with desired size
            btn_Select.IsEnabled = true;
        }

        #region Sort Btn Click buttons and data members
        private void btn_SelctionSort_Click(object sender, RoutedEventArgs e)
        {
            DisableSortBtns();

            // The sort runs off the UI thread so that Thread.Sleep between steps does not freeze
            // the window, and the Dispatcher can paint each step.
            ThreadStart ts = delegate ()
            {
                SelectionSortCaller(ref items, ref colors);
            };

            //Thread run Selection Sort
            Thread thread = new Thread(ts);
            // A background thread does not keep the process alive, so closing the window mid-sort
            // ends the program.
            thread.IsBackground = true;
            thread.Start();
        }

        private void SelectionSortCaller(ref int[] items, ref SolidColorBrush[] colors)
        {
            SelectionSort(ref items, ref colors);
            // Final redraw shows the last colour changes, then EnableDataOrderGB lets the user
            // load new data; it marshals its own calls because this runs on the worker thread.
            this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
            EnableDataOrderGB();
        }
        
        // sorts the array in ascending order
        // time Complexity of Θ(n^2)
        private void SelectionSort(ref int[] items, ref SolidColorBrush[] colors)
        {

            // Black marks the current minimum and the sorted prefix, red the element being
            // compared, and gray everything else.
            int temp, min;

            //Loop that finds Item[i]
            for (int i = 0; i < items.Length; i++)
            {
                min = i;
                colors[min] = black;

                // Invoke is synchronous, so the bars are repainted before the sleep starts and
                // each state stays visible for the full delay.
                this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
                Thread.Sleep(ThreadSleepTimer);

                //Finds min of the array
                for (int j = i + 1; j < items.Length; j++)
                {
                    colors[j] = red;
                    this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
                    Thread.Sleep(ThreadSleepTimer);

                    // Strict less-than keeps the first of equal minima, so equal values are not
                    // swapped past each other needlessly.
                    if (items[j] < items[min])
                    {
                        // The old minimum returns to gray before the new one is marked black, so
                        // only one candidate is highlighted at a time.
                        colors[min] = gray;
                        min = j;
                        colors[min] = black;
                        this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
                        Thread.Sleep(ThreadSleepTimer);

                    }
                    else
                    {
                        colors[j] = gray;
                    }


                }

                //If min is found swap items
                if (min != i)
                {
                    // The swap is drawn before it happens: the bars at i and min are both shown
                    // black for one delay, then the values are exchanged.
                    colors[i] = black;
                    this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
                    Thread.Sleep(ThreadSleepTimer);

                    temp = items[i];
                    items[i] = items[min];
                    items[min] = temp;
                }

                colors[min] = gray;
                // Leaving position i black after each pass makes the sorted prefix grow as a black
                // band from the left.
                colors[i] = black;
            }
        }
        #endregion

        #region incertionSort
        private void btn_incertionSort_Click(object sender, RoutedEventArgs e)
        {
            DisableSortBtns();

            ThreadStart ts = delegate ()
            {
                IncertionSortCaller(ref items, ref colors);
            };

            //Thread run Insertion Sort
            Thread thread = new Thread(ts);
            thread.IsBackground = true;
            thread.Start();
        }

        private void IncertionSortCaller(ref int[] items, ref SolidColorBrush[] colors)
        {
            IncertionSort(ref items, ref colors);
            this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
            EnableDataOrderGB();
        }

        private void IncertionSort(ref int[] items, ref SolidColorBrush[] colors)
        {
            // The last index is items.Length - 1, so i stops one earlier: j = i + 1 is the element
            // being inserted into the already ordered prefix.
            for (int i = 0; i < items.Length - 1; i++)
            {
                int j = i + 1;
                colors[j] = black;

                this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
                Thread.Sleep(ThreadSleepTimer);

                // The loop walks j down to 1 without stopping early, comparing each adjacent pair
                // and swapping when the left is larger; pass i therefore makes i + 1 comparisons
                // and carries the new element down to its place.
                while (j > 0)
                {
                    colors[j] = red;
                    this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
                    Thread.Sleep(ThreadSleepTimer);

                    if (items[j - 1] > items[j])
                    {
                        colors[i] = gray;
                        int temp = items[j - 1];
                        colors[i] = black;
                        this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
                        Thread.Sleep(ThreadSleepTimer);
                        items[j - 1] = items[j];
                        items[j] = temp;
                    }
                    j--;
                }
            }
        }
        #endregion

        #region merge Sort
        /// <summary>
        /// Unlike selection and insertion sort, merge sort has no separate caller method; MergeSort
        /// itself does the final redraw and re-enables the data controls.
        /// </summary>
        private void btn_mergeSort_Click(object sender, RoutedEventArgs e)
        {

            //Disable all restart functions
            DisableSortBtns();
            
            ThreadStart ts = delegate ()
            {
                //Merge Sort on seperate thread
                MergeSort(ref items, ref colors);
            };

            //Thread run Merge Sort
            Thread thread = new Thread(ts);
            thread.IsBackground = true;
            thread.Start();
        }

        private void MergeSort(ref int[] items, ref SolidColorBrush[] colors)
        {
            mergeSortR(0, items.Length - 1, ref items, ref colors);
            this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
            EnableDataOrderGB();
        }

        /// <summary>
        /// Sorts items[start..end] inclusive by splitting at the midpoint; for start 0 and end 4
        /// the midpoint is 2, giving halves 0..2 and 3..4.
        /// </summary>
        private void mergeSortR(int start, int end, ref int[] items, ref SolidColorBrush[] colors)
        {

            this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
            Thread.Sleep(ThreadSleepTimer);

            // A one-element range is already sorted; the redraw above still runs first, so each
            // leaf call costs one delay.
            if (start == end)
                return;

            mergeSortR(start, ((end - start) / 2) + start, ref items, ref colors);
            mergeSortR(((end - start) / 2) + start + 1, end, ref items, ref colors);

            // The whole range being merged turns red once both halves are sorted.
            for (int i = start; i <= end; i++)
                colors[i] = red;

            this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
            Thread.Sleep(ThreadSleepTimer);

            int front = start; //Front Sort Pointer, Pos
            int rear = ((end - start) / 2) + start; //First Array Rear Sort Pointer, Pos
            int p2 = ((end - start) / 2) + start + 1; //Second Array Front Sort Pointer, Pos'
            int rear2 = end; //Second Array Rear Sort Pointer Pos'
            int[] vals = new int[end - start + 1]; //Sorted Array
            int[] SortedIndex = new int[end - start + 1]; //Sorted Color index


            for (int i = 0; i < SortedIndex.Length; i++)
            {
                // Takes from the right half when it still has items and either the left half is
                // used up or its front value is larger; on equal values the left one wins, keeping
                // the merge stable.
                if ((p2 <= rear2) && ((front > rear) || (items[front] > items[p2])))
                {
                    vals[i] = items[p2];
                    SortedIndex[i] = p2;
                    p2++;
                }
                else
                {
                    vals[i] = items[front];
                    SortedIndex[i] = front;
                    front++;
                }
            }


            // vals already holds the merged values, so the range can be cleared; zeroed bars draw
            // at MinBarHeight, showing an empty band that is then refilled.
            for (int i = start; i <= end; i++)
            {
                items[i] = 0;
                colors[i] = black;
            }
            

            this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
            Thread.Sleep(ThreadSleepTimer);

            // Values are written back one at a time with a redraw each, so the merged run appears
            // to grow left to right.
            for (int i = 0; i < vals.Length; i++)
            {
                colors[i + start] = black;
                items[i + start] = vals[i];

                this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
                Thread.Sleep(ThreadSleepTimer);
            }


        }
        #endregion

        #region quick sort
        private void btn_quickSort_Click(object sender, RoutedEventArgs e)
        {
            DisableSortBtns();
            ThreadStart ts = delegate ()
            {
                //Quick Sort on seperate thread
                QuickSort(ref items, ref colors);
            };

            //Thread run Quick Sort
            Thread thread = new Thread(ts);
            thread.IsBackground = true;
            thread.Start();
        }
        /// <summary>
        /// Recursion starts over the whole array; every level passes this.items, so the partitions
        /// always act on the shared field.
        /// </summary>
        private void QuickSort(ref int[] data, ref SolidColorBrush[] colors)
        {
            quickSortR(0, items.Length - 1, ref data, ref colors);
            this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
            EnableDataOrderGB();
        }

        /// <summary>
        /// Paints start..end red, redraws, then partitions; when start &gt;= end, such as an empty
        /// range after the pivot lands at an edge, only the redraw and delay happen.
        /// </summary>
        private void quickSortR(int start, int end, ref int[] items, ref SolidColorBrush[] colors)
        {
            for (int i = start; i <= end; i++)
            {
                colors[i] = red;
            }

            this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
            Thread.Sleep(ThreadSleepTimer);

            if (start < end)
            {
                int index = quickSortPart(start, end, ref this.items, ref colors);
                // After partitioning, the range goes gray so the recursive calls can show their
                // own subrange in red.
                for (int i = start; i <= end; i++)
                {
                    colors[i] = gray;
                }
                quickSortR(start, index - 1, ref this.items, ref colors);
                quickSortR(index + 1, end, ref this.items, ref colors);
            }

        }

        /// <summary>
        /// Lomuto partition with the last element as pivot: values &lt;= pivot are swapped forward
        /// to front, then the pivot is placed at front. Example: [3,8,2,5] with pivot 5 gives
        /// [3,2,8,5] after the loop with front 2, then [3,2,5,8], returning 2.
        /// </summary>
        private int quickSortPart(int start, int end, ref int[] items, ref SolidColorBrush[] colors)
        {

            int temp;

            int pivot = items[end]; // corner Case
            colors[end] = black;
            int front = start; // partition
            for (int i = start; i < end; i++)
            {
                colors[i] = black;
                this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
                Thread.Sleep(ThreadSleepTimer);

                // Values equal to the pivot go to the left side, so runs of duplicates, as in the
                // few-unique data, all end up left of the pivot.
                if (items[i] <= pivot)
                {
                    colors[front] = black;
                    temp = items[front];
                    items[front] = items[i];
                    items[i] = temp;

                    this.Dispatcher.Invoke(() => updatesRectangletoItems(), DispatcherPriority.Render);
                    Thread.Sleep(ThreadSleepTimer);

                    colors[front] = red;
                    front++;
                }
                colors[i] = black;
            }
            // front is the first slot holding a value greater than the pivot (or end itself), so
            // moving that value to end and the pivot to front finishes the partition.
            items[end] = items[front];
            items[front] = pivot;
            return front;
        }
        #endregion

        /// <summary>
        /// Runs after layout, so the canvas ActualWidth and ActualHeight used by getCanvasSize are
        /// known; the rectangles get no size until the first redraw.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            getCanvasSize();

            rectangles = new Rectangle[NumberOfItems];
            colors = new SolidColorBrush[NumberOfItems];

            for (int i = 0; i < NumberOfItems; i++)
            {
                RowDefinition row = new RowDefinition();
                row.Height = new GridLength(1, GridUnitType.Star);

                rectangles[i] = new Rectangle();
                colors[i] = gray;
                rectangles[i].Fill = gray;

                c_sortingCanvas.Children.Add(rectangles[i]);
            }


        }

        /// <summary>
        /// Must run on the UI thread because it sets properties of WPF elements; the sorting
        /// threads reach it only through Dispatcher.Invoke.
        /// </summary>
        private void updatesRectangletoItems()
        {
            for(int i = 0; i < NumberOfItems; i++)
            {
                rectangles[i].Fill      = colors[i];
                // MinBarHeight is added so that a value of 0 still draws as a 3 unit stub rather
                // than vanishing.
                rectangles[i].Height    = (MinBarHeight) + (items[i] * HeightScale);
                rectangles[i].Width     = BarWidth;
                // Each bar sits at i * 2 * BarWidth, leaving a gap of one bar width after it; with
                // BarWidth 10, bar 3 starts at 60.
                Canvas.SetLeft(rectangles[i], i * 2 * BarWidth);
                // Lifts every bar by one bar width from the canvas bottom, matching the 2 *
                // BarWidth taken off the height in getCanvasSize.
                Canvas.SetBottom(rectangles[i], BarWidth);
                // Reverses the height formula to show the item value: a bar 203 high with
                // HeightScale 4 shows (203 - 3) / 4 = 50.
                rectangles[i].ToolTip = ((rectangles[i].Height) - MinBarHeight) / (HeightScale);
            }
        }

        private void getCanvasSize()
        {
            // Half of each bar's slot is bar and half is gap: a 700 wide canvas with 35 items
            // gives 700 / 70 = 10.
            BarWidth = c_sortingCanvas.ActualWidth / (NumberOfItems * 2);
            // Two bar widths are reserved for margins, so a 420 high canvas with BarWidth 10 gives
            // (420 - 20) / 100 = 4 per unit.
            HeightScale = ((c_sortingCanvas.ActualHeight - (2 * BarWidth)) / ItemValueRange);
        }

        private void GetRandomArray(ref int[] items)
        {
            // The modulus keeps each value between 0 and ItemValueRange inclusive, so the tallest
            // bar fits the canvas; the array is filled in place rather than replaced.
            for (int i = 0; i < NumberOfItems; i++)
                items[i] = rand.Next() % (ItemValueRange + 1);
        }

        private int[] GetDescendingArray()
        {
            // 35 fixed values falling from 100 to 1; each redraw reads them only up to
            // NumberOfItems.
            int[] arr = {100,99,96,93,90,87,84,81,78,75,72,69,66,63,60,57,54,51,48,
                45,42,39,36,33,30,27,24,21,18,15,12,9,6,3,1 };
            
            return arr;
        }

        private int[] GetNearlySortedArray()
        {
            // Ascending sequence with many neighbouring pairs swapped, 35 values long.
            int[] arr = {1,6,3,12,9,18,15,24,21,30,27,36,33,
                    42,39,48,45,54,51,60,57,66,63,72,69,78,
                    81,84,75,90,87,96,93,100,99};

            return arr;
        }

        private int[] GetFewUniqueArray()
        {
            // 35 values using five distinct numbers, which shows how each sort handles duplicates.
            int[] arr = {75, 15, 45,  30, 60, 45, 15, 60,
                30,  75, 15, 30, 75,  30, 45, 15,
                75,  15, 45, 60, 45,  60, 75, 15,
                30,  60, 45, 60, 45,  30, 60, 75,
                30,  75, 15};
                
            return arr;
        }

        private void DisableSortBtns()
        {
            btn_SelctionSort.IsEnabled = false;
            btn_incertionSort.IsEnabled = false;
            btn_mergeSort.IsEnabled = false;
            btn_quickSort.IsEnabled = false;
        }

        private void EnableSortBtns()
        {
            btn_SelctionSort.IsEnabled = true;
            btn_incertionSort.IsEnabled = true;
            btn_mergeSort.IsEnabled = true;
            btn_quickSort.IsEnabled = true;
        }
        private void DisableDataOrderGB()
        {
            btn_Select.IsEnabled = false;
            rb_DescendingOrder.IsEnabled = false;
            rb_FewUnique.IsEnabled = false;
            rb_NearlySorted.IsEnabled = false;
            rb_Random.IsEnabled = false;
        }

        /// <summary>
        /// Called from the sorting threads, so each control change is marshalled to the UI thread
        /// with a synchronous Invoke.
        /// </summary>
        private void EnableDataOrderGB()
        {
            this.Dispatcher.Invoke(() =>
            {
                btn_Select.IsEnabled = true;
            });
            this.Dispatcher.Invoke(() =>
            {
                rb_DescendingOrder.IsEnabled = true;
            });
            this.Dispatcher.Invoke(() =>
            {
                rb_FewUnique.IsEnabled = true;
            });
            this.Dispatcher.Invoke(() =>
            {
                rb_NearlySorted.IsEnabled = true;
            });
            this.Dispatcher.Invoke(() =>
            {
                rb_Random.IsEnabled = true;
            });
        }

        private void btn_Select_Click(object sender, RoutedEventArgs e)
        {
            // Each branch locks the data controls, unlocks the sort buttons, loads data and
            // redraws, all on the UI thread, so no Dispatcher is needed here.
            if(rb_NearlySorted.IsChecked == true)
            {
                DisableDataOrderGB();
                EnableSortBtns();
                items = GetNearlySortedArray();
                updatesRectangletoItems();
            }
            else if(rb_DescendingOrder.IsChecked == true)
            {
                DisableDataOrderGB();
                EnableSortBtns();
                items = GetDescendingArray();
                updatesRectangletoItems();
            }
            else if(rb_Random.IsChecked == true)
            {
                DisableDataOrderGB();
                EnableSortBtns();
                GetRandomArray(ref items);
                updatesRectangletoItems();
            }
            else if(rb_FewUnique.IsChecked == true)
            {
                DisableDataOrderGB();
                EnableSortBtns();
                items = GetFewUniqueArray();
                updatesRectangletoItems();
            }
            else
            {
                // With no radio button checked, nothing changes and the sort buttons stay
                // disabled.
                MessageBox.Show("Please selest a Data Order before clicking Submit", 
                    "Attention",
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);
            }
        }

        private void btn_Reset_Click(object sender, RoutedEventArgs e)
        {
            //Closes window and restarts program
            Process.Start(Application.ResourceAssembly.Location);
            // Starting a new process from the application's own assembly and then shutting down
            // this one acts as a restart with fresh data and controls.
            Application.Current.Shutdown();
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Same restart as the Reset button.
            Process.Start(Application.ResourceAssembly.Location);
            Application.Current.Shutdown();
        }

        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            // Shuts the application down without restarting; a running background sort thread does
            // not keep it open.
            Application.Current.Shutdown();
        }

        private void MenuItem_Click_2(object sender, RoutedEventArgs e)
        {
            // Shows a fixed About message box and changes no state.
            MessageBox.Show("Author: David Cylemex\n" +
                            "Name: Sort-O-Matic\n" +
                            "Platform: x64\n" +
                            "Version: 1.5.6.9.1",
                    "About",
                    MessageBoxButton.OK,
                    MessageBoxImage.Asterisk);
        }
    }
}
