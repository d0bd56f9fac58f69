/*
 * Keeps a set of Side values on top of CollectionBase, where Side.Both stands for the pair Left
 * and Right. Add and Remove split Both into those two calls, Contains(Both) and ContainsBoth test
 * for two entries, and ToSide folds the contents back into one Side. Add skips values already
 * present. ReadOnly wraps a collection in ReadOnlySideCollection, which forwards reads to the
 * wrapped instance and throws on changes.
 */
using System;
using System.Collections;
using ZalleRo.AppFramework;

namespace ZalleRo.FittingApp.Fentanix
{
    public class SideCollection : CollectionBase
    {
        public SideCollection()
        {
        }

        public SideCollection( Side side )
        {
            this.Add( side );
        }

        public virtual bool IsReadOnly
        {
            get { return false; }
        }

        public virtual int Count
        {
            get { return base.Count; }
        }

        /// <summary>
        /// Returns the first entry; on an empty collection the list indexer throws, so ToSide
        /// checks Count before calling it.
        /// </summary>
        public virtual Side Any
        {
            get { return this[0]; }
        }

        public virtual bool ContainsBoth
        {
            get { return this.Count == 2; }
        }

        /// <summary>
        /// Replaces the contents with one value; Set(Side.Both) leaves Left and Right.
        /// </summary>
        public virtual void Set( Side value )
        {
            this.Clear();
            this.Add( value );
        }

        /// <summary>
        /// Two entries give Both, none give NotSet, and one gives that entry, e.g. after
        /// Add(Side.Right) alone the result is Right.
        /// </summary>
        public Side ToSide()
        {
            if( this.ContainsBoth )
            {
                return Side.Both;
            }
            else if( this.Count < 1 )
            {
                return Side.NotSet;
            }
            else
            {
                return this.Any;
            }
        }

        public virtual int Add( Side value )
        {
            // Both is stored as its two halves, each passing the duplicate check below, and 0 is
            // returned rather than either index.
            if( value == Side.Both )
            {
                this.Add( Side.Left );
                this.Add( Side.Right );
                return 0;
            }
            // A value already present is not added again; its existing index is returned instead.
            if( this.Contains( value ) )
            {
                return InnerList.IndexOf( value );
            }
            // Adding through List runs the CollectionBase insert hooks and returns the new index.
            return List.Add( value );
        }

        public virtual void Remove( Side value )
        {
            if( value == Side.Both )
            {
                this.Remove( Side.Left );
                this.Remove( Side.Right );
                return;
            }
            if( this.Contains( value ) )
            {
                List.Remove( value );
            }
        }

        /// <summary>
        /// Both counts as contained only when two entries are held.
        /// </summary>
        public virtual bool Contains( Side value )
        {
            if( value == Side.Both )
            {
                return ( this.Count == 2 );
            }

            return List.Contains( value );
        }

        public virtual Side this[int index]
        {
            get
            {
                return (Side)List[index];
            }
        }

        public static SideCollection ReadOnly( SideCollection coll )
        {
            return new ReadOnlySideCollection( coll );
        }

        public virtual new IEnumerator GetEnumerator()
        {
            return base.GetEnumerator();
        }
    }

    /// <summary>
    /// Its own inner list stays empty and reads go to _delegate, so later changes to the wrapped
    /// collection show through; the inherited ToSide works through the overridden Count,
    /// ContainsBoth and Any.
    /// </summary>
    public class ReadOnlySideCollection : SideCollection
    {
        SideCollection _delegate;

        public ReadOnlySideCollection( SideCollection fromColl )
        {
            this._delegate = fromColl;
        }
        
        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override int Count
        {
            get { return this._delegate.Count; }
        }

        public override Side Any
        {
            get
            { 
                return this._delegate[0]; 
            }
        }

        public override bool ContainsBoth
        {
            get { return this._delegate.Count == 2; }
        }

        public override bool Contains( Side value )
        {
            return this._delegate.Contains( value );
        }

        public override Side this[int index]
        {
            get { return _delegate[index]; }
        }

        public override IEnumerator GetEnumerator()
        {
            return this._delegate.GetEnumerator();
        }

        public override void Set( Side value )
        {
            throw new InvalidOperationException();
        }

        public override int Add( Side value )
        {
            throw new InvalidOperationException();
        }

        public override void Remove( Side value )
        {
            throw new InvalidOperationException();
        }

        public new void RemoveAt( int index )
        {
            throw new InvalidOperationException();
        }

        public new void Clear()
        {
            throw new InvalidOperationException();
        }

    }
}
