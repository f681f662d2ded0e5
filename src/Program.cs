/*
 * Reads two integers from the console, retrying until each parses, and prints the largest number
 * that divides both by counting down from the smaller one. It then fills a singly linked string
 * list, prints it by index, sorts it in place and prints it again. The list keeps only a head node
 * and prepends each item, so the first print is in reverse order of insertion. Indexing and Length
 * walk the chain from the head, and Sort swaps strings between nodes rather than relinking them.
 */
using System;
using System.Linq;

namespace Day4_1
{
    class StringList
    {
        class StringNode
        {
            private String mString;
            public String String
            {
                get { return mString; }
                set { mString = value; }
            }

            private StringNode mNext;
            public StringNode Next
            {
                get { return mNext; }
                set { mNext = value; }
            }

            public StringNode()
                : this(null, null) { }
            public StringNode(String str)
                : this(str, null) { }
            public StringNode(String str, StringNode next)
            {
                String = str;
                Next = next;
            }
        }

        /// <summary>
        /// A null head is the empty list; nodes are only ever added at the front.
        /// </summary>
        StringNode mHead = null;
        /// <summary>
        /// Recounted by walking every node on each read, so each loop test in Main traverses the
        /// whole chain.
        /// </summary>
        public int Length
        {
            get
            {
                int length = 0;
                for (StringNode current = mHead; current != null; current = current.Next)
                    ++length;
                return length;
            }
        }

        public StringList() { }

        public void Add( String str )
        {
            // Prepends: after adding "Arvid" then "Birk", index 0 is "Birk".
            mHead = new StringNode( str, mHead );
        }

        public String this[ int i ]
        {
            get
            {
                StringNode current = mHead;
                // Follows i links from the head; reaching null before then means i is past the
                // last index.
                for ( int loop = 0; loop < i; ++loop )
                {
                    if ( current == null )
                        throw new IndexOutOfRangeException(String.Format( "Accessing element {1} of {0} in {2}", loop, i, ToString() ));
                    current = current.Next;
                }
                if ( current == null )
                    throw new IndexOutOfRangeException(String.Format( "Accessing element {0} in {1}", i, ToString() ));
                return current.String;
            }
            set
            {
                StringNode current = mHead;
                for (int loop = 0; loop < i; ++loop)
                {
                    if (current == null)
                        throw new IndexOutOfRangeException(String.Format("Assigning element {1} of {0} in {2}", loop, i, ToString()));
                    current = current.Next;
                }
                if (current == null)
                    throw new IndexOutOfRangeException(String.Format("Assigning element {0} in {1}", i, ToString()));
                current.String = value;
            }
        }

        /// <summary>
        /// Only the payloads move, so node links stay fixed and Sort needs no pointer updates.
        /// </summary>
        private void Swap(StringNode lhs, StringNode rhs)
        {
            String temp = lhs.String;
            lhs.String = rhs.String;
            rhs.String = temp;
        }

        public void Sort()
        {
            // After each outer step, that node holds the lowest remaining string under
            // String.Compare's culture-aware ordering, because any later lower string is swapped
            // into it.
            for ( StringNode outter = mHead; outter != null; outter = outter.Next )
                for ( StringNode inner = outter.Next; inner != null; inner = inner.Next )
                    if ( String.Compare(inner.String, outter.String) < 0 )
                        Swap( outter, inner );
        }
    }

    class Program
    {
        /// <summary>
        /// Any conversion exception, such as bad format or overflow, prints a message and asks
        /// again; a null from ReadLine at end of input converts to 0.
        /// </summary>
        static int readIntegerFromConsole()
        {
            while ( true )
                try
                {
                    Console.Write( "Please enter a number:" );
                    String str = Console.ReadLine();
                    return Convert.ToInt32( str );
                }
                catch
                {
                    Console.WriteLine( "That does not appear to be a number" );
                }
        }

        static void Main(string[] args)
        {
            int first = readIntegerFromConsole();
            int second = readIntegerFromConsole();

            // The first divisor found is the greatest. For 12 and 18 it tries 12 down to 6 and
            // stops at 6. If either number is zero or negative, nothing is printed.
            for ( int divider = Math.Min( first, second ); divider > 0; --divider )
                if ( first % divider == 0 && second % divider == 0 )
                {
                    Console.WriteLine( "The greatest common denomitor is {0}", divider );
                    Console.ReadKey();
                    break;
                }

            
            StringList list = new StringList();
            String[] strings = new String[11] {"Arvid", "Birk", "Carlo", "Dagny", "Malte", "Tobias", "Otto", "Mira", "Ines", "Ulrik", "Palle" };
            foreach ( String str in strings )
                list.Add( str );

            // Index 0 here is "Palle", the last string added.
            for (int i = 0; i < list.Length; ++i)
                Console.WriteLine("{0}: {1}", i, list[i]);

            list.Sort();

            for (int i = 0; i < list.Length; ++i)
                Console.WriteLine("{0}: {1}", i, list[i]);


            Console.ReadKey();
        }
    }
}
