/*
 * Provides a mutable tuple that can be read and written by position as well as by named field. The
 * abstract Tup exposes a count, an object indexer and enumeration, and the eight-item generic
 * subclass maps positions 0 to 7 onto Item1 to Item8. Code holding only a Tup can process the
 * tuple generically: value-type items are boxed on the way out and cast back to their slot type on
 * the way in.
 */
namespace NORTANEX.Antlr4ExprEval.ConstructableObjects
{
    using System.Collections;

    /// <summary>
    /// 可按索引读写各项的元组
    /// </summary>
    public abstract class Tup : IEnumerable
    {
        public abstract int Count { get; }

        public abstract object this[int index] { get; set; }

        public abstract IEnumerator GetEnumerator();
    }

    public class Tup<T1, T2, T3, T4, T5, T6, T7, T8> : Tup
    {
        /// <summary>
        /// Items are public fields, so they can be assigned directly as well as through the
        /// indexer, and both paths write the same storage.
        /// </summary>
        public T1 Item1;
        public T2 Item2;
        public T3 Item3;
        public T4 Item4;
        public T5 Item5;
        public T6 Item6;
        public T7 Item7;
        public T8 Item8;

        /// <summary>
        /// Leaves every item at its type's default value, for example null for references and 0 for
        /// int.
        /// </summary>
        public Tup()
        {
        }

        public Tup(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7, T8 item8)
        {
            this.Item1 = item1;
            this.Item2 = item2;
            this.Item3 = item3;
            this.Item4 = item4;
            this.Item5 = item5;
            this.Item6 = item6;
            this.Item7 = item7;
            this.Item8 = item8;
        }

        /// <summary>
        /// Fixed at 8 whatever the items hold, so null items still count.
        /// </summary>
        public override int Count
        {
            get
            {
                return 8;
            }
        }

        public override object this[int index]
        {
            get
            {
                // Indexes are zero-based, so index 0 returns Item1 and index 7 returns Item8;
                // value-type items come back boxed.
                if (index == 0)
                {
                    return this.Item1;
                }

                if (index == 1)
                {
                    return this.Item2;
                }

                if (index == 2)
                {
                    return this.Item3;
                }

                if (index == 3)
                {
                    return this.Item4;
                }

                if (index == 4)
                {
                    return this.Item5;
                }

                if (index == 5)
                {
                    return this.Item6;
                }

                if (index == 6)
                {
                    return this.Item7;
                }

                if (index == 7)
                {
                    return this.Item8;
                }

                // Any index outside 0 to 7, negative ones included, ends here.
                throw new System.IndexOutOfRangeException();
            }

            set
            {
                // Each branch casts value to that slot's type. A value of another type throws
                // InvalidCastException, for example a boxed 5L written to an int slot, since
                // unboxing needs the exact type. A null written to a value-type slot throws
                // NullReferenceException.
                if (index == 0)
                {
                    this.Item1 = (T1)value;
                    return;
                }

                if (index == 1)
                {
                    this.Item2 = (T2)value;
                    return;
                }

                if (index == 2)
                {
                    this.Item3 = (T3)value;
                    return;
                }

                if (index == 3)
                {
                    this.Item4 = (T4)value;
                    return;
                }

                if (index == 4)
                {
                    this.Item5 = (T5)value;
                    return;
                }

                if (index == 5)
                {
                    this.Item6 = (T6)value;
                    return;
                }

                if (index == 6)
                {
                    this.Item7 = (T7)value;
                    return;
                }

                if (index == 7)
                {
                    this.Item8 = (T8)value;
                    return;
                }

                throw new System.IndexOutOfRangeException();
            }
        }

        /// <summary>
        /// Null items print as &lt;Null&gt;. For example, Item1 = 5 with the rest null yields
        /// Item1:5,Item2:&lt;Null&gt;, and so on up to Item8:&lt;Null&gt;.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                "Item1:{0},Item2:{1},Item3:{2},Item4:{3},Item5:{4},Item6:{5},Item7:{6},Item8:{7}",
                this.Item1 != null ? this.Item1.ToString() : "<Null>",
                this.Item2 != null ? this.Item2.ToString() : "<Null>",
                this.Item3 != null ? this.Item3.ToString() : "<Null>",
                this.Item4 != null ? this.Item4.ToString() : "<Null>",
                this.Item5 != null ? this.Item5.ToString() : "<Null>",
                this.Item6 != null ? this.Item6.ToString() : "<Null>",
                this.Item7 != null ? this.Item7.ToString() : "<Null>",
                this.Item8 != null ? this.Item8.ToString() : "<Null>");
        }

        /// <summary>
        /// Yields the items in Item1 to Item8 order, nulls included. Each field is read only when
        /// enumeration reaches it, so an item changed during enumeration is seen if it has not been
        /// yielded yet.
        /// </summary>
        public override IEnumerator GetEnumerator()
        {
            yield return this.Item1;
            yield return this.Item2;
            yield return this.Item3;
            yield return this.Item4;
            yield return this.Item5;
            yield return this.Item6;
            yield return this.Item7;
            yield return this.Item8;
        }
    }
}
