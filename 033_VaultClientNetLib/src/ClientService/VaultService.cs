/*
 * Exposes the VaultService SOAP client's operation-completion events through hand-written add and
 * remove accessors, one pair per event, each backed by its own private delegate field. Every
 * accessor changes its field without a lock. It takes a snapshot of the field, builds a new
 * delegate from it with Delegate.Combine or Delegate.Remove, and publishes that delegate with
 * Interlocked.CompareExchange. If another thread changed the field first, it loops again from the
 * value it got back. Because delegates are immutable, a list that has been read never changes
 * underneath its reader. The accessors need no call order: += and -= may run on any thread, and
 * each event's list is separate from the others'.
 */
namespace VaultClientNetLib.ClientService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VaultService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// BeginHistoryQueryCompleted stores its subscribers in beginHistoryQueryCompleted. With
        /// custom accessors the event name can only appear with += and -=, so code that raises it
        /// has to read the field directly.
        /// </summary>
        public event BeginHistoryQueryCompletedEventHandler BeginHistoryQueryCompleted {
            add {
                // The field is read once, up front. After a failed exchange the loop continues
                // from the value CompareExchange returned, so no second read is needed inside the
                // loop.
                BeginHistoryQueryCompletedEventHandler BeginHistoryQueryCompletedEventHandlerVariable_ = beginHistoryQueryCompleted;
                BeginHistoryQueryCompletedEventHandler BeginHistoryQueryCompletedEventHandlerVariable2;
                do {
                    // The snapshot does two jobs: it is the base for the new list, and it is the
                    // value the exchange below must still find in the field before it will store
                    // anything.
                    BeginHistoryQueryCompletedEventHandlerVariable2 = BeginHistoryQueryCompletedEventHandlerVariable_;
                    // Delegate.Combine returns a new delegate with the snapshot's handlers first
                    // and value's after. A null snapshot yields value itself, and a null value
                    // yields the snapshot. The cast is required because Combine returns plain
                    // Delegate.
                    BeginHistoryQueryCompletedEventHandler BeginHistoryQueryCompletedEventHandlerVariable3 = ((BeginHistoryQueryCompletedEventHandler)(System.Delegate.Combine(BeginHistoryQueryCompletedEventHandlerVariable2, value)));
                    // Worked race: the field holds [A] and two threads add B and C. One stores
                    // [A,B]. The other's exchange fails and returns [A,B], so it loops, builds
                    // [A,B,C] and stores that, and neither addition is lost.
                    BeginHistoryQueryCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref beginHistoryQueryCompleted, BeginHistoryQueryCompletedEventHandlerVariable3, BeginHistoryQueryCompletedEventHandlerVariable2);
                } 
                while ((BeginHistoryQueryCompletedEventHandlerVariable_ != BeginHistoryQueryCompletedEventHandlerVariable2));
            }
            // Removal runs the same snapshot, build and exchange loop, with Remove in place of
            // Combine.
            remove {
                BeginHistoryQueryCompletedEventHandler BeginHistoryQueryCompletedEventHandlerVariable_ = beginHistoryQueryCompleted;
                BeginHistoryQueryCompletedEventHandler BeginHistoryQueryCompletedEventHandlerVariable2;
                do {
                    BeginHistoryQueryCompletedEventHandlerVariable2 = BeginHistoryQueryCompletedEventHandlerVariable_;
                    // Delegate.Remove takes out the last occurrence of value's invocation list. If
                    // value is null or not present, the snapshot comes back as it was. Removing
                    // the only handler gives null.
                    BeginHistoryQueryCompletedEventHandler BeginHistoryQueryCompletedEventHandlerVariable3 = ((BeginHistoryQueryCompletedEventHandler)(System.Delegate.Remove(BeginHistoryQueryCompletedEventHandlerVariable2, value)));
                    BeginHistoryQueryCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref beginHistoryQueryCompleted, BeginHistoryQueryCompletedEventHandlerVariable3, BeginHistoryQueryCompletedEventHandlerVariable2);
                } 
                while ((BeginHistoryQueryCompletedEventHandlerVariable_ != BeginHistoryQueryCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// GetHistoryQueryItemsCompleted has its own field, getHistoryQueryItemsCompleted, so
        /// adding or removing a handler here never touches any other event's subscriber list.
        /// </summary>
        public event GetHistoryQueryItemsCompletedEventHandler GetHistoryQueryItemsCompleted {
            add {
                GetHistoryQueryItemsCompletedEventHandler GetHistoryQueryItemsCompletedEventHandlerVariable_ = getHistoryQueryItemsCompleted;
                GetHistoryQueryItemsCompletedEventHandler GetHistoryQueryItemsCompletedEventHandlerVariable2;
                do {
                    // A pass ends in a retry only when some other add or remove on this same field
                    // landed between the snapshot and the exchange.
                    GetHistoryQueryItemsCompletedEventHandlerVariable2 = GetHistoryQueryItemsCompletedEventHandlerVariable_;
                    // Duplicates are kept. With [H] in the field, adding H again builds [H,H], and
                    // H then runs twice each time the combined delegate is invoked.
                    GetHistoryQueryItemsCompletedEventHandler GetHistoryQueryItemsCompletedEventHandlerVariable3 = ((GetHistoryQueryItemsCompletedEventHandler)(System.Delegate.Combine(GetHistoryQueryItemsCompletedEventHandlerVariable2, value)));
                    // CompareExchange tests the field against the snapshot by reference, as its
                    // class type parameter implies, so any write by another thread in between
                    // makes this exchange fail.
                    GetHistoryQueryItemsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getHistoryQueryItemsCompleted, GetHistoryQueryItemsCompletedEventHandlerVariable3, GetHistoryQueryItemsCompletedEventHandlerVariable2);
                } 
                while ((GetHistoryQueryItemsCompletedEventHandlerVariable_ != GetHistoryQueryItemsCompletedEventHandlerVariable2));
            }
            // The remove accessor mirrors add step for step; only the delegate operation differs.
            remove {
                GetHistoryQueryItemsCompletedEventHandler GetHistoryQueryItemsCompletedEventHandlerVariable_ = getHistoryQueryItemsCompleted;
                GetHistoryQueryItemsCompletedEventHandler GetHistoryQueryItemsCompletedEventHandlerVariable2;
                do {
                    GetHistoryQueryItemsCompletedEventHandlerVariable2 = GetHistoryQueryItemsCompletedEventHandlerVariable_;
                    // With [H,H] stored, one removal of H builds [H] and a second builds null,
                    // which leaves no subscribers.
                    GetHistoryQueryItemsCompletedEventHandler GetHistoryQueryItemsCompletedEventHandlerVariable3 = ((GetHistoryQueryItemsCompletedEventHandler)(System.Delegate.Remove(GetHistoryQueryItemsCompletedEventHandlerVariable2, value)));
                    GetHistoryQueryItemsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getHistoryQueryItemsCompleted, GetHistoryQueryItemsCompletedEventHandlerVariable3, GetHistoryQueryItemsCompletedEventHandlerVariable2);
                } 
                while ((GetHistoryQueryItemsCompletedEventHandlerVariable_ != GetHistoryQueryItemsCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// EndHistoryQueryCompleted keeps its subscribers in endHistoryQueryCompleted. They can be
        /// added or removed from any thread, because the accessors take no lock and instead retry
        /// when threads collide.
        /// </summary>
        public event EndHistoryQueryCompletedEventHandler EndHistoryQueryCompleted {
            add {
                // The first read may already be stale. That costs one extra pass, not a wrong
                // list, because the exchange refuses to write over a value it did not expect.
                EndHistoryQueryCompletedEventHandler EndHistoryQueryCompletedEventHandlerVariable_ = endHistoryQueryCompleted;
                EndHistoryQueryCompletedEventHandler EndHistoryQueryCompletedEventHandlerVariable2;
                do {
                    EndHistoryQueryCompletedEventHandlerVariable2 = EndHistoryQueryCompletedEventHandlerVariable_;
                    // Combine never alters the snapshot. A thread that read the old list before
                    // this write still holds that complete old list.
                    EndHistoryQueryCompletedEventHandler EndHistoryQueryCompletedEventHandlerVariable3 = ((EndHistoryQueryCompletedEventHandler)(System.Delegate.Combine(EndHistoryQueryCompletedEventHandlerVariable2, value)));
                    // On failure the local takes the value another thread stored, and the while
                    // test sends the loop back to combine value onto that newer list.
                    EndHistoryQueryCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref endHistoryQueryCompleted, EndHistoryQueryCompletedEventHandlerVariable3, EndHistoryQueryCompletedEventHandlerVariable2);
                } 
                while ((EndHistoryQueryCompletedEventHandlerVariable_ != EndHistoryQueryCompletedEventHandlerVariable2));
            }
            // Removing a handler that was never added does no harm. Remove returns the snapshot,
            // the exchange writes the same delegate back, and the loop ends after one pass.
            remove {
                EndHistoryQueryCompletedEventHandler EndHistoryQueryCompletedEventHandlerVariable_ = endHistoryQueryCompleted;
                EndHistoryQueryCompletedEventHandler EndHistoryQueryCompletedEventHandlerVariable2;
                do {
                    EndHistoryQueryCompletedEventHandlerVariable2 = EndHistoryQueryCompletedEventHandlerVariable_;
                    EndHistoryQueryCompletedEventHandler EndHistoryQueryCompletedEventHandlerVariable3 = ((EndHistoryQueryCompletedEventHandler)(System.Delegate.Remove(EndHistoryQueryCompletedEventHandlerVariable2, value)));
                    EndHistoryQueryCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref endHistoryQueryCompleted, EndHistoryQueryCompletedEventHandlerVariable3, EndHistoryQueryCompletedEventHandlerVariable2);
                } 
                while ((EndHistoryQueryCompletedEventHandlerVariable_ != EndHistoryQueryCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// BeginVersionHistoryFavoriteQueryCompleted keeps its handlers in
        /// beginVersionHistoryFavoriteQueryCompleted. Because Combine appends, the handlers run in
        /// the order they were added when the stored delegate is invoked.
        /// </summary>
        public event BeginVersionHistoryFavoriteQueryCompletedEventHandler BeginVersionHistoryFavoriteQueryCompleted {
            add {
                BeginVersionHistoryFavoriteQueryCompletedEventHandler BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable_ = beginVersionHistoryFavoriteQueryCompleted;
                BeginVersionHistoryFavoriteQueryCompletedEventHandler BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable2;
                do {
                    BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable2 = BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable_;
                    // Worked order: adding F and then G stores [F] and then [F,G], so F runs
                    // before G.
                    BeginVersionHistoryFavoriteQueryCompletedEventHandler BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable3 = ((BeginVersionHistoryFavoriteQueryCompletedEventHandler)(System.Delegate.Combine(BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable2, value)));
                    // The field passed by ref here must be the one read at the top of the
                    // accessor. If they pointed at different fields, the exchange would compare
                    // against a value never read from this one, so the loop could spin or drop
                    // subscribers.
                    BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref beginVersionHistoryFavoriteQueryCompleted, BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable3, BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable2);
                } 
                while ((BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable_ != BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable2));
            }
            // This accessor is what -= on the event calls. Its loop is the add loop with Remove in
            // place of Combine.
            remove {
                BeginVersionHistoryFavoriteQueryCompletedEventHandler BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable_ = beginVersionHistoryFavoriteQueryCompleted;
                BeginVersionHistoryFavoriteQueryCompletedEventHandler BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable2;
                do {
                    BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable2 = BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable_;
                    // Remove matches by delegate equality, not by instance identity. A new
                    // delegate made from the same method and target removes an earlier
                    // subscription just as the original instance would.
                    BeginVersionHistoryFavoriteQueryCompletedEventHandler BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable3 = ((BeginVersionHistoryFavoriteQueryCompletedEventHandler)(System.Delegate.Remove(BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable2, value)));
                    BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref beginVersionHistoryFavoriteQueryCompleted, BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable3, BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable2);
                } 
                while ((BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable_ != BeginVersionHistoryFavoriteQueryCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// BeginVersionHistoryQueryCompleted is distinct from the Favorite event above and has its
        /// own field, beginVersionHistoryQueryCompleted. A handler added to one is not in the
        /// other's list.
        /// </summary>
        public event BeginVersionHistoryQueryCompletedEventHandler BeginVersionHistoryQueryCompleted {
            add {
                BeginVersionHistoryQueryCompletedEventHandler BeginVersionHistoryQueryCompletedEventHandlerVariable_ = beginVersionHistoryQueryCompleted;
                // This local holds the snapshot for the current pass. The other local carries the
                // value seen after each exchange, and the loop exits when the two agree.
                BeginVersionHistoryQueryCompletedEventHandler BeginVersionHistoryQueryCompletedEventHandlerVariable2;
                do {
                    BeginVersionHistoryQueryCompletedEventHandlerVariable2 = BeginVersionHistoryQueryCompletedEventHandlerVariable_;
                    // If value is itself a multicast delegate, all of its handlers are appended as
                    // a block: adding [X,Y] to [A] builds [A,X,Y].
                    BeginVersionHistoryQueryCompletedEventHandler BeginVersionHistoryQueryCompletedEventHandlerVariable3 = ((BeginVersionHistoryQueryCompletedEventHandler)(System.Delegate.Combine(BeginVersionHistoryQueryCompletedEventHandlerVariable2, value)));
                    BeginVersionHistoryQueryCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref beginVersionHistoryQueryCompleted, BeginVersionHistoryQueryCompletedEventHandlerVariable3, BeginVersionHistoryQueryCompletedEventHandlerVariable2);
                } 
                while ((BeginVersionHistoryQueryCompletedEventHandlerVariable_ != BeginVersionHistoryQueryCompletedEventHandlerVariable2));
            }
            // A remove can race an add on the same field. With [A] stored, one thread removes A
            // while another adds B. Whichever exchange lands second retries on the first one's
            // result, so the field ends as [B] in either order.
            remove {
                BeginVersionHistoryQueryCompletedEventHandler BeginVersionHistoryQueryCompletedEventHandlerVariable_ = beginVersionHistoryQueryCompleted;
                BeginVersionHistoryQueryCompletedEventHandler BeginVersionHistoryQueryCompletedEventHandlerVariable2;
                do {
                    BeginVersionHistoryQueryCompletedEventHandlerVariable2 = BeginVersionHistoryQueryCompletedEventHandlerVariable_;
                    // Removing the block [X,Y] from [A,X,Y] gives [A]. The block must appear
                    // contiguously and in the same order, so removing [A,Y] from [A,X,Y] leaves
                    // the list unchanged.
                    BeginVersionHistoryQueryCompletedEventHandler BeginVersionHistoryQueryCompletedEventHandlerVariable3 = ((BeginVersionHistoryQueryCompletedEventHandler)(System.Delegate.Remove(BeginVersionHistoryQueryCompletedEventHandlerVariable2, value)));
                    BeginVersionHistoryQueryCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref beginVersionHistoryQueryCompleted, BeginVersionHistoryQueryCompletedEventHandlerVariable3, BeginVersionHistoryQueryCompletedEventHandlerVariable2);
                } 
                while ((BeginVersionHistoryQueryCompletedEventHandlerVariable_ != BeginVersionHistoryQueryCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// GetVersionHistoryQueryItemsCompleted stores its handlers in
        /// getVersionHistoryQueryItemsCompleted and is managed by the same compare-and-swap loops
        /// as the other events.
        /// </summary>
        public event GetVersionHistoryQueryItemsCompletedEventHandler GetVersionHistoryQueryItemsCompleted {
            add {
                // If the field is null, Combine treats it as an empty list, so the add simply
                // stores value.
                GetVersionHistoryQueryItemsCompletedEventHandler GetVersionHistoryQueryItemsCompletedEventHandlerVariable_ = getVersionHistoryQueryItemsCompleted;
                GetVersionHistoryQueryItemsCompletedEventHandler GetVersionHistoryQueryItemsCompletedEventHandlerVariable2;
                do {
                    GetVersionHistoryQueryItemsCompletedEventHandlerVariable2 = GetVersionHistoryQueryItemsCompletedEventHandlerVariable_;
                    GetVersionHistoryQueryItemsCompletedEventHandler GetVersionHistoryQueryItemsCompletedEventHandlerVariable3 = ((GetVersionHistoryQueryItemsCompletedEventHandler)(System.Delegate.Combine(GetVersionHistoryQueryItemsCompletedEventHandlerVariable2, value)));
                    // A successful exchange returns the snapshot itself. That is what ends the
                    // loop after the first pass when no other thread interferes.
                    GetVersionHistoryQueryItemsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getVersionHistoryQueryItemsCompleted, GetVersionHistoryQueryItemsCompletedEventHandlerVariable3, GetVersionHistoryQueryItemsCompletedEventHandlerVariable2);
                } 
                while ((GetVersionHistoryQueryItemsCompletedEventHandlerVariable_ != GetVersionHistoryQueryItemsCompletedEventHandlerVariable2));
            }
            // Unsubscribing follows the same rules as subscribing: one -= with a given handler
            // undoes one matching +=.
            remove {
                GetVersionHistoryQueryItemsCompletedEventHandler GetVersionHistoryQueryItemsCompletedEventHandlerVariable_ = getVersionHistoryQueryItemsCompleted;
                GetVersionHistoryQueryItemsCompletedEventHandler GetVersionHistoryQueryItemsCompletedEventHandlerVariable2;
                do {
                    GetVersionHistoryQueryItemsCompletedEventHandlerVariable2 = GetVersionHistoryQueryItemsCompletedEventHandlerVariable_;
                    // The cast back to GetVersionHistoryQueryItemsCompletedEventHandler holds
                    // because Remove returns either a delegate of the snapshot's type or null, and
                    // null casts without error.
                    GetVersionHistoryQueryItemsCompletedEventHandler GetVersionHistoryQueryItemsCompletedEventHandlerVariable3 = ((GetVersionHistoryQueryItemsCompletedEventHandler)(System.Delegate.Remove(GetVersionHistoryQueryItemsCompletedEventHandlerVariable2, value)));
                    GetVersionHistoryQueryItemsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getVersionHistoryQueryItemsCompleted, GetVersionHistoryQueryItemsCompletedEventHandlerVariable3, GetVersionHistoryQueryItemsCompletedEventHandlerVariable2);
                } 
                while ((GetVersionHistoryQueryItemsCompletedEventHandlerVariable_ != GetVersionHistoryQueryItemsCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// EndVersionHistoryQueryCompleted uses the same pattern over
        /// endVersionHistoryQueryCompleted. A handler can be added here while another thread
        /// removes one, and both changes survive.
        /// </summary>
        public event EndVersionHistoryQueryCompletedEventHandler EndVersionHistoryQueryCompleted {
            add {
                // This read does not need to be fresh or synchronized. Correctness rests on the
                // exchange, which retries whenever the field has moved on.
                EndVersionHistoryQueryCompletedEventHandler EndVersionHistoryQueryCompletedEventHandlerVariable_ = endVersionHistoryQueryCompleted;
                EndVersionHistoryQueryCompletedEventHandler EndVersionHistoryQueryCompletedEventHandlerVariable2;
                do {
                    EndVersionHistoryQueryCompletedEventHandlerVariable2 = EndVersionHistoryQueryCompletedEventHandlerVariable_;
                    // Adding null changes nothing. Combine returns the snapshot, the exchange
                    // stores it back unchanged, and the loop exits.
                    EndVersionHistoryQueryCompletedEventHandler EndVersionHistoryQueryCompletedEventHandlerVariable3 = ((EndVersionHistoryQueryCompletedEventHandler)(System.Delegate.Combine(EndVersionHistoryQueryCompletedEventHandlerVariable2, value)));
                    EndVersionHistoryQueryCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref endVersionHistoryQueryCompleted, EndVersionHistoryQueryCompletedEventHandlerVariable3, EndVersionHistoryQueryCompletedEventHandlerVariable2);
                } 
                while ((EndVersionHistoryQueryCompletedEventHandlerVariable_ != EndVersionHistoryQueryCompletedEventHandlerVariable2));
            }
            // The exit test in this remove loop is the same as in add: stop once the exchange
            // reports it found the snapshot.
            remove {
                EndVersionHistoryQueryCompletedEventHandler EndVersionHistoryQueryCompletedEventHandlerVariable_ = endVersionHistoryQueryCompleted;
                EndVersionHistoryQueryCompletedEventHandler EndVersionHistoryQueryCompletedEventHandlerVariable2;
                do {
                    EndVersionHistoryQueryCompletedEventHandlerVariable2 = EndVersionHistoryQueryCompletedEventHandlerVariable_;
                    EndVersionHistoryQueryCompletedEventHandler EndVersionHistoryQueryCompletedEventHandlerVariable3 = ((EndVersionHistoryQueryCompletedEventHandler)(System.Delegate.Remove(EndVersionHistoryQueryCompletedEventHandlerVariable2, value)));
                    // When another thread has changed the list, the removal is redone against that
                    // newer list, so a handler added in the meantime is not dropped by this
                    // remove.
                    EndVersionHistoryQueryCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref endVersionHistoryQueryCompleted, EndVersionHistoryQueryCompletedEventHandlerVariable3, EndVersionHistoryQueryCompletedEventHandlerVariable2);
                } 
                while ((EndVersionHistoryQueryCompletedEventHandlerVariable_ != EndVersionHistoryQueryCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// UpdateTxCommentCompleted keeps its subscribers in updateTxCommentCompleted. The field is
        /// replaced wholesale on every change, so invoking a copy of it never sees a half-built
        /// list.
        /// </summary>
        public event UpdateTxCommentCompletedEventHandler UpdateTxCommentCompleted {
            add {
                // This local tracks the latest field value across passes. It starts from this read
                // and then takes each value CompareExchange returns.
                UpdateTxCommentCompletedEventHandler UpdateTxCommentCompletedEventHandlerVariable_ = updateTxCommentCompleted;
                UpdateTxCommentCompletedEventHandler UpdateTxCommentCompletedEventHandlerVariable2;
                do {
                    UpdateTxCommentCompletedEventHandlerVariable2 = UpdateTxCommentCompletedEventHandlerVariable_;
                    // Worked case without contention: the field is [P] and value is Q. Combine
                    // builds [P,Q], the exchange finds [P], stores [P,Q] and returns [P], and the
                    // loop exits.
                    UpdateTxCommentCompletedEventHandler UpdateTxCommentCompletedEventHandlerVariable3 = ((UpdateTxCommentCompletedEventHandler)(System.Delegate.Combine(UpdateTxCommentCompletedEventHandlerVariable2, value)));
                    UpdateTxCommentCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref updateTxCommentCompleted, UpdateTxCommentCompletedEventHandlerVariable3, UpdateTxCommentCompletedEventHandlerVariable2);
                } 
                while ((UpdateTxCommentCompletedEventHandlerVariable_ != UpdateTxCommentCompletedEventHandlerVariable2));
            }
            // Removal here is the counterpart of the add above, repeated until the exchange sees
            // no interference.
            remove {
                UpdateTxCommentCompletedEventHandler UpdateTxCommentCompletedEventHandlerVariable_ = updateTxCommentCompleted;
                UpdateTxCommentCompletedEventHandler UpdateTxCommentCompletedEventHandlerVariable2;
                do {
                    UpdateTxCommentCompletedEventHandlerVariable2 = UpdateTxCommentCompletedEventHandlerVariable_;
                    // Removing P from [P,Q,P] drops the last P and leaves [P,Q]; the earlier P
                    // stays subscribed.
                    UpdateTxCommentCompletedEventHandler UpdateTxCommentCompletedEventHandlerVariable3 = ((UpdateTxCommentCompletedEventHandler)(System.Delegate.Remove(UpdateTxCommentCompletedEventHandlerVariable2, value)));
                    UpdateTxCommentCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref updateTxCommentCompleted, UpdateTxCommentCompletedEventHandlerVariable3, UpdateTxCommentCompletedEventHandlerVariable2);
                } 
                while ((UpdateTxCommentCompletedEventHandlerVariable_ != UpdateTxCommentCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// GetTxItemDetailCompleted keeps its handlers in getTxItemDetailCompleted. Its accessors
        /// never block, but they may go through the loop more than once when threads race on this
        /// field.
        /// </summary>
        public event GetTxItemDetailCompletedEventHandler GetTxItemDetailCompleted {
            add {
                GetTxItemDetailCompletedEventHandler GetTxItemDetailCompletedEventHandlerVariable_ = getTxItemDetailCompleted;
                GetTxItemDetailCompletedEventHandler GetTxItemDetailCompletedEventHandlerVariable2;
                do {
                    GetTxItemDetailCompletedEventHandlerVariable2 = GetTxItemDetailCompletedEventHandlerVariable_;
                    // Combine allocates a fresh delegate on each pass. A pass that loses the race
                    // leaves only that unused delegate behind, and the field is untouched.
                    GetTxItemDetailCompletedEventHandler GetTxItemDetailCompletedEventHandlerVariable3 = ((GetTxItemDetailCompletedEventHandler)(System.Delegate.Combine(GetTxItemDetailCompletedEventHandlerVariable2, value)));
                    // The value returned here is what the field actually held at the moment of the
                    // exchange. When it differs from the snapshot, it feeds the next pass.
                    GetTxItemDetailCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getTxItemDetailCompleted, GetTxItemDetailCompletedEventHandlerVariable3, GetTxItemDetailCompletedEventHandlerVariable2);
                } 
                while ((GetTxItemDetailCompletedEventHandlerVariable_ != GetTxItemDetailCompletedEventHandlerVariable2));
            }
            // Like add, remove works on a private snapshot and publishes only through the
            // exchange.
            remove {
                GetTxItemDetailCompletedEventHandler GetTxItemDetailCompletedEventHandlerVariable_ = getTxItemDetailCompleted;
                GetTxItemDetailCompletedEventHandler GetTxItemDetailCompletedEventHandlerVariable2;
                do {
                    GetTxItemDetailCompletedEventHandlerVariable2 = GetTxItemDetailCompletedEventHandlerVariable_;
                    // Because each remove builds a new delegate instead of editing the list, a
                    // list already copied out for invoking still calls the removed handler during
                    // that invocation.
                    GetTxItemDetailCompletedEventHandler GetTxItemDetailCompletedEventHandlerVariable3 = ((GetTxItemDetailCompletedEventHandler)(System.Delegate.Remove(GetTxItemDetailCompletedEventHandlerVariable2, value)));
                    GetTxItemDetailCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getTxItemDetailCompleted, GetTxItemDetailCompletedEventHandlerVariable3, GetTxItemDetailCompletedEventHandlerVariable2);
                } 
                while ((GetTxItemDetailCompletedEventHandlerVariable_ != GetTxItemDetailCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// GetTransactionDetailCompleted stores its handlers in getTransactionDetailCompleted,
        /// which these accessors change only through the exchange loop.
        /// </summary>
        public event GetTransactionDetailCompletedEventHandler GetTransactionDetailCompleted {
            add {
                GetTransactionDetailCompletedEventHandler GetTransactionDetailCompletedEventHandlerVariable_ = getTransactionDetailCompleted;
                GetTransactionDetailCompletedEventHandler GetTransactionDetailCompletedEventHandlerVariable2;
                do {
                    GetTransactionDetailCompletedEventHandlerVariable2 = GetTransactionDetailCompletedEventHandlerVariable_;
                    // Combining onto a list of n handlers gives n+1: with [D1,D2] and value D3 the
                    // result is [D1,D2,D3].
                    GetTransactionDetailCompletedEventHandler GetTransactionDetailCompletedEventHandlerVariable3 = ((GetTransactionDetailCompletedEventHandler)(System.Delegate.Combine(GetTransactionDetailCompletedEventHandlerVariable2, value)));
                    // The exchange either publishes the combined list or reports the newer value
                    // that beat it. A report sends the loop around again.
                    GetTransactionDetailCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getTransactionDetailCompleted, GetTransactionDetailCompletedEventHandlerVariable3, GetTransactionDetailCompletedEventHandlerVariable2);
                } 
                while ((GetTransactionDetailCompletedEventHandlerVariable_ != GetTransactionDetailCompletedEventHandlerVariable2));
            }
            // Removing from an empty list does no harm. Remove with a null snapshot returns null,
            // the exchange stores null back, and the loop ends at once.
            remove {
                GetTransactionDetailCompletedEventHandler GetTransactionDetailCompletedEventHandlerVariable_ = getTransactionDetailCompleted;
                GetTransactionDetailCompletedEventHandler GetTransactionDetailCompletedEventHandlerVariable2;
                do {
                    GetTransactionDetailCompletedEventHandlerVariable2 = GetTransactionDetailCompletedEventHandlerVariable_;
                    // The cast is needed only to get the result back from Delegate to this event's
                    // handler type.
                    GetTransactionDetailCompletedEventHandler GetTransactionDetailCompletedEventHandlerVariable3 = ((GetTransactionDetailCompletedEventHandler)(System.Delegate.Remove(GetTransactionDetailCompletedEventHandlerVariable2, value)));
                    GetTransactionDetailCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getTransactionDetailCompleted, GetTransactionDetailCompletedEventHandlerVariable3, GetTransactionDetailCompletedEventHandlerVariable2);
                } 
                while ((GetTransactionDetailCompletedEventHandlerVariable_ != GetTransactionDetailCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// ChangePasswordCompleted holds its subscribers in changePasswordCompleted. If two threads
        /// subscribe the same handler at once, it ends up in the list twice, since each add
        /// appends.
        /// </summary>
        public event ChangePasswordCompletedEventHandler ChangePasswordCompleted {
            add {
                ChangePasswordCompletedEventHandler ChangePasswordCompletedEventHandlerVariable_ = changePasswordCompleted;
                ChangePasswordCompletedEventHandler ChangePasswordCompletedEventHandlerVariable2;
                do {
                    ChangePasswordCompletedEventHandlerVariable2 = ChangePasswordCompletedEventHandlerVariable_;
                    ChangePasswordCompletedEventHandler ChangePasswordCompletedEventHandlerVariable3 = ((ChangePasswordCompletedEventHandler)(System.Delegate.Combine(ChangePasswordCompletedEventHandlerVariable2, value)));
                    // Passing the field by ref lets CompareExchange read and write it as one
                    // atomic step. That rules out a lost update between the check and the write.
                    ChangePasswordCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref changePasswordCompleted, ChangePasswordCompletedEventHandlerVariable3, ChangePasswordCompletedEventHandlerVariable2);
                } 
                while ((ChangePasswordCompletedEventHandlerVariable_ != ChangePasswordCompletedEventHandlerVariable2));
            }
            // The remove accessor applies the same retry rules to the same field.
            remove {
                ChangePasswordCompletedEventHandler ChangePasswordCompletedEventHandlerVariable_ = changePasswordCompleted;
                ChangePasswordCompletedEventHandler ChangePasswordCompletedEventHandlerVariable2;
                do {
                    ChangePasswordCompletedEventHandlerVariable2 = ChangePasswordCompletedEventHandlerVariable_;
                    // If two threads remove a handler that appears once, the first removal takes
                    // it out. The second finds nothing to remove and leaves the list as the first
                    // one left it.
                    ChangePasswordCompletedEventHandler ChangePasswordCompletedEventHandlerVariable3 = ((ChangePasswordCompletedEventHandler)(System.Delegate.Remove(ChangePasswordCompletedEventHandlerVariable2, value)));
                    ChangePasswordCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref changePasswordCompleted, ChangePasswordCompletedEventHandlerVariable3, ChangePasswordCompletedEventHandlerVariable2);
                } 
                while ((ChangePasswordCompletedEventHandlerVariable_ != ChangePasswordCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// ListCloakedObjectsCompleted keeps its handlers in listCloakedObjectsCompleted, using the
        /// usual lock-free add and remove.
        /// </summary>
        public event ListCloakedObjectsCompletedEventHandler ListCloakedObjectsCompleted {
            add {
                ListCloakedObjectsCompletedEventHandler ListCloakedObjectsCompletedEventHandlerVariable_ = listCloakedObjectsCompleted;
                ListCloakedObjectsCompletedEventHandler ListCloakedObjectsCompletedEventHandlerVariable2;
                do {
                    ListCloakedObjectsCompletedEventHandlerVariable2 = ListCloakedObjectsCompletedEventHandlerVariable_;
                    // The new list is built from the snapshot, not from the field, so a change
                    // made by another thread after the snapshot is caught by the exchange rather
                    // than silently merged.
                    ListCloakedObjectsCompletedEventHandler ListCloakedObjectsCompletedEventHandlerVariable3 = ((ListCloakedObjectsCompletedEventHandler)(System.Delegate.Combine(ListCloakedObjectsCompletedEventHandlerVariable2, value)));
                    // Only two outcomes are possible: the exchange stores the combined list, or it
                    // returns a different current value and the loop repeats.
                    ListCloakedObjectsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref listCloakedObjectsCompleted, ListCloakedObjectsCompletedEventHandlerVariable3, ListCloakedObjectsCompletedEventHandlerVariable2);
                } 
                while ((ListCloakedObjectsCompletedEventHandlerVariable_ != ListCloakedObjectsCompletedEventHandlerVariable2));
            }
            // Remove uses the same loop, so a -= running alongside a += on this event settles to
            // the same result in either order.
            remove {
                ListCloakedObjectsCompletedEventHandler ListCloakedObjectsCompletedEventHandlerVariable_ = listCloakedObjectsCompleted;
                ListCloakedObjectsCompletedEventHandler ListCloakedObjectsCompletedEventHandlerVariable2;
                do {
                    ListCloakedObjectsCompletedEventHandlerVariable2 = ListCloakedObjectsCompletedEventHandlerVariable_;
                    // Remove yields null once the last handler goes. The stored field therefore
                    // moves between null and a delegate as subscribers come and go.
                    ListCloakedObjectsCompletedEventHandler ListCloakedObjectsCompletedEventHandlerVariable3 = ((ListCloakedObjectsCompletedEventHandler)(System.Delegate.Remove(ListCloakedObjectsCompletedEventHandlerVariable2, value)));
                    ListCloakedObjectsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref listCloakedObjectsCompleted, ListCloakedObjectsCompletedEventHandlerVariable3, ListCloakedObjectsCompletedEventHandlerVariable2);
                } 
                while ((ListCloakedObjectsCompletedEventHandlerVariable_ != ListCloakedObjectsCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// ListCloakedFoldersFilesCompleted has a list of its own in
        /// listCloakedFoldersFilesCompleted, separate from the ListCloakedObjectsCompleted list
        /// above.
        /// </summary>
        public event ListCloakedFoldersFilesCompletedEventHandler ListCloakedFoldersFilesCompleted {
            add {
                ListCloakedFoldersFilesCompletedEventHandler ListCloakedFoldersFilesCompletedEventHandlerVariable_ = listCloakedFoldersFilesCompleted;
                ListCloakedFoldersFilesCompletedEventHandler ListCloakedFoldersFilesCompletedEventHandlerVariable2;
                do {
                    // Each pass starts again from the latest known value, never from the value the
                    // accessor was first given.
                    ListCloakedFoldersFilesCompletedEventHandlerVariable2 = ListCloakedFoldersFilesCompletedEventHandlerVariable_;
                    // Worked case: the field is null and value is V. Combine returns V, the
                    // exchange finds null and stores V, and the event has one subscriber.
                    ListCloakedFoldersFilesCompletedEventHandler ListCloakedFoldersFilesCompletedEventHandlerVariable3 = ((ListCloakedFoldersFilesCompletedEventHandler)(System.Delegate.Combine(ListCloakedFoldersFilesCompletedEventHandlerVariable2, value)));
                    ListCloakedFoldersFilesCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref listCloakedFoldersFilesCompleted, ListCloakedFoldersFilesCompletedEventHandlerVariable3, ListCloakedFoldersFilesCompletedEventHandlerVariable2);
                } 
                while ((ListCloakedFoldersFilesCompletedEventHandlerVariable_ != ListCloakedFoldersFilesCompletedEventHandlerVariable2));
            }
            // The remove loop for this event differs from its add loop only in the delegate
            // operation.
            remove {
                ListCloakedFoldersFilesCompletedEventHandler ListCloakedFoldersFilesCompletedEventHandlerVariable_ = listCloakedFoldersFilesCompleted;
                ListCloakedFoldersFilesCompletedEventHandler ListCloakedFoldersFilesCompletedEventHandlerVariable2;
                do {
                    ListCloakedFoldersFilesCompletedEventHandlerVariable2 = ListCloakedFoldersFilesCompletedEventHandlerVariable_;
                    ListCloakedFoldersFilesCompletedEventHandler ListCloakedFoldersFilesCompletedEventHandlerVariable3 = ((ListCloakedFoldersFilesCompletedEventHandler)(System.Delegate.Remove(ListCloakedFoldersFilesCompletedEventHandlerVariable2, value)));
                    // If the exchange returns a list other than the snapshot, the loop goes round
                    // again and removes from that list instead.
                    ListCloakedFoldersFilesCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref listCloakedFoldersFilesCompleted, ListCloakedFoldersFilesCompletedEventHandlerVariable3, ListCloakedFoldersFilesCompletedEventHandlerVariable2);
                } 
                while ((ListCloakedFoldersFilesCompletedEventHandlerVariable_ != ListCloakedFoldersFilesCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// CloakObjectCompleted stores its handlers in cloakObjectCompleted, with the usual
        /// snapshot, build and exchange accessors.
        /// </summary>
        public event CloakObjectCompletedEventHandler CloakObjectCompleted {
            add {
                CloakObjectCompletedEventHandler CloakObjectCompletedEventHandlerVariable_ = cloakObjectCompleted;
                CloakObjectCompletedEventHandler CloakObjectCompletedEventHandlerVariable2;
                do {
                    // The snapshot is a local copy of a reference. Later writes to the field by
                    // other threads do not change what this pass combines onto.
                    CloakObjectCompletedEventHandlerVariable2 = CloakObjectCompletedEventHandlerVariable_;
                    CloakObjectCompletedEventHandler CloakObjectCompletedEventHandlerVariable3 = ((CloakObjectCompletedEventHandler)(System.Delegate.Combine(CloakObjectCompletedEventHandlerVariable2, value)));
                    // Under heavy contention this may take several passes, but each pass that
                    // fails means another thread's change succeeded, so the threads as a whole
                    // keep making progress.
                    CloakObjectCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref cloakObjectCompleted, CloakObjectCompletedEventHandlerVariable3, CloakObjectCompletedEventHandlerVariable2);
                } 
                while ((CloakObjectCompletedEventHandlerVariable_ != CloakObjectCompletedEventHandlerVariable2));
            }
            // Unsubscribing from this event leaves CloakObjectsCompleted below untouched, even for
            // the same handler.
            remove {
                CloakObjectCompletedEventHandler CloakObjectCompletedEventHandlerVariable_ = cloakObjectCompleted;
                CloakObjectCompletedEventHandler CloakObjectCompletedEventHandlerVariable2;
                do {
                    CloakObjectCompletedEventHandlerVariable2 = CloakObjectCompletedEventHandlerVariable_;
                    // With [C1,C2] stored, removing C1 gives a new [C2]. The [C1,C2] delegate that
                    // was read earlier still holds both handlers.
                    CloakObjectCompletedEventHandler CloakObjectCompletedEventHandlerVariable3 = ((CloakObjectCompletedEventHandler)(System.Delegate.Remove(CloakObjectCompletedEventHandlerVariable2, value)));
                    CloakObjectCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref cloakObjectCompleted, CloakObjectCompletedEventHandlerVariable3, CloakObjectCompletedEventHandlerVariable2);
                } 
                while ((CloakObjectCompletedEventHandlerVariable_ != CloakObjectCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// CloakObjectsCompleted is declared with CloakObjectCompletedEventHandler, the same
        /// delegate type as CloakObjectCompleted, but it keeps its own field,
        /// cloakObjectsCompleted. Subscribing to one does not subscribe to the other.
        /// </summary>
        public event CloakObjectCompletedEventHandler CloakObjectsCompleted {
            add {
                CloakObjectCompletedEventHandler CloakObjectsCompletedEventHandlerVariable_ = cloakObjectsCompleted;
                CloakObjectCompletedEventHandler CloakObjectsCompletedEventHandlerVariable2;
                do {
                    CloakObjectsCompletedEventHandlerVariable2 = CloakObjectsCompletedEventHandlerVariable_;
                    // Because the two cloak events share a delegate type, one handler instance can
                    // be added to both; their lists still change independently.
                    CloakObjectCompletedEventHandler CloakObjectsCompletedEventHandlerVariable3 = ((CloakObjectCompletedEventHandler)(System.Delegate.Combine(CloakObjectsCompletedEventHandlerVariable2, value)));
                    // The exchange targets cloakObjectsCompleted. Pointing it at
                    // cloakObjectCompleted would mix the two events' lists.
                    CloakObjectsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref cloakObjectsCompleted, CloakObjectsCompletedEventHandlerVariable3, CloakObjectsCompletedEventHandlerVariable2);
                } 
                while ((CloakObjectsCompletedEventHandlerVariable_ != CloakObjectsCompletedEventHandlerVariable2));
            }
            // Removal here only ever edits cloakObjectsCompleted.
            remove {
                CloakObjectCompletedEventHandler CloakObjectsCompletedEventHandlerVariable_ = cloakObjectsCompleted;
                CloakObjectCompletedEventHandler CloakObjectsCompletedEventHandlerVariable2;
                do {
                    CloakObjectsCompletedEventHandlerVariable2 = CloakObjectsCompletedEventHandlerVariable_;
                    // Removing a handler that is present only in CloakObjectCompleted's list
                    // leaves this list unchanged.
                    CloakObjectCompletedEventHandler CloakObjectsCompletedEventHandlerVariable3 = ((CloakObjectCompletedEventHandler)(System.Delegate.Remove(CloakObjectsCompletedEventHandlerVariable2, value)));
                    CloakObjectsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref cloakObjectsCompleted, CloakObjectsCompletedEventHandlerVariable3, CloakObjectsCompletedEventHandlerVariable2);
                } 
                while ((CloakObjectsCompletedEventHandlerVariable_ != CloakObjectsCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// UnCloakObjectCompleted keeps its subscribers in unCloakObjectCompleted and follows the
        /// same lock-free pattern.
        /// </summary>
        public event UnCloakObjectCompletedEventHandler UnCloakObjectCompleted {
            add {
                UnCloakObjectCompletedEventHandler UnCloakObjectCompletedEventHandlerVariable_ = unCloakObjectCompleted;
                UnCloakObjectCompletedEventHandler UnCloakObjectCompletedEventHandlerVariable2;
                // The do-while always runs at least once, so even an add with no contention
                // performs exactly one exchange.
                do {
                    UnCloakObjectCompletedEventHandlerVariable2 = UnCloakObjectCompletedEventHandlerVariable_;
                    // Adding to a list built by earlier adds in any order works the same way,
                    // because Combine only ever appends value's handlers at the end.
                    UnCloakObjectCompletedEventHandler UnCloakObjectCompletedEventHandlerVariable3 = ((UnCloakObjectCompletedEventHandler)(System.Delegate.Combine(UnCloakObjectCompletedEventHandlerVariable2, value)));
                    UnCloakObjectCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref unCloakObjectCompleted, UnCloakObjectCompletedEventHandlerVariable3, UnCloakObjectCompletedEventHandlerVariable2);
                } 
                while ((UnCloakObjectCompletedEventHandlerVariable_ != UnCloakObjectCompletedEventHandlerVariable2));
            }
            // Each -= goes through this loop, and its retries make it safe against a concurrent +=
            // on the same event.
            remove {
                UnCloakObjectCompletedEventHandler UnCloakObjectCompletedEventHandlerVariable_ = unCloakObjectCompleted;
                UnCloakObjectCompletedEventHandler UnCloakObjectCompletedEventHandlerVariable2;
                do {
                    UnCloakObjectCompletedEventHandlerVariable2 = UnCloakObjectCompletedEventHandlerVariable_;
                    // Worked case: with [U1,U2,U3] stored, removing U2 builds [U1,U3], keeping the
                    // order of the remaining handlers.
                    UnCloakObjectCompletedEventHandler UnCloakObjectCompletedEventHandlerVariable3 = ((UnCloakObjectCompletedEventHandler)(System.Delegate.Remove(UnCloakObjectCompletedEventHandlerVariable2, value)));
                    UnCloakObjectCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref unCloakObjectCompleted, UnCloakObjectCompletedEventHandlerVariable3, UnCloakObjectCompletedEventHandlerVariable2);
                } 
                while ((UnCloakObjectCompletedEventHandlerVariable_ != UnCloakObjectCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// UnCloakObjectsCompleted has its own delegate type, UnCloakObjectsCompletedEventHandler,
        /// and its own field, unCloakObjectsCompleted.
        /// </summary>
        public event UnCloakObjectsCompletedEventHandler UnCloakObjectsCompleted {
            add {
                UnCloakObjectsCompletedEventHandler UnCloakObjectsCompletedEventHandlerVariable_ = unCloakObjectsCompleted;
                UnCloakObjectsCompletedEventHandler UnCloakObjectsCompletedEventHandlerVariable2;
                do {
                    // Once set, the snapshot stays fixed for the rest of the pass; only the
                    // tracking local is overwritten by the exchange result.
                    UnCloakObjectsCompletedEventHandlerVariable2 = UnCloakObjectsCompletedEventHandlerVariable_;
                    UnCloakObjectsCompletedEventHandler UnCloakObjectsCompletedEventHandlerVariable3 = ((UnCloakObjectsCompletedEventHandler)(System.Delegate.Combine(UnCloakObjectsCompletedEventHandlerVariable2, value)));
                    // The exchange result is written into the tracking local, and the while
                    // condition compares it with the snapshot to decide whether to go round again.
                    UnCloakObjectsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref unCloakObjectsCompleted, UnCloakObjectsCompletedEventHandlerVariable3, UnCloakObjectsCompletedEventHandlerVariable2);
                } 
                while ((UnCloakObjectsCompletedEventHandlerVariable_ != UnCloakObjectsCompletedEventHandlerVariable2));
            }
            // The remove loop follows the add loop's structure exactly, so both can run on this
            // event at the same time.
            remove {
                UnCloakObjectsCompletedEventHandler UnCloakObjectsCompletedEventHandlerVariable_ = unCloakObjectsCompleted;
                UnCloakObjectsCompletedEventHandler UnCloakObjectsCompletedEventHandlerVariable2;
                do {
                    UnCloakObjectsCompletedEventHandlerVariable2 = UnCloakObjectsCompletedEventHandlerVariable_;
                    // Removal never throws for a handler that is absent; it simply returns the
                    // snapshot.
                    UnCloakObjectsCompletedEventHandler UnCloakObjectsCompletedEventHandlerVariable3 = ((UnCloakObjectsCompletedEventHandler)(System.Delegate.Remove(UnCloakObjectsCompletedEventHandlerVariable2, value)));
                    UnCloakObjectsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref unCloakObjectsCompleted, UnCloakObjectsCompletedEventHandlerVariable3, UnCloakObjectsCompletedEventHandlerVariable2);
                } 
                while ((UnCloakObjectsCompletedEventHandlerVariable_ != UnCloakObjectsCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// GetRepositoryOptionsCompleted stores its handlers in getRepositoryOptionsCompleted,
        /// changed only through compare-and-swap.
        /// </summary>
        public event GetRepositoryOptionsCompletedEventHandler GetRepositoryOptionsCompleted {
            add {
                // This read starts the first pass. Any staleness is caught by the reference check
                // in the exchange below.
                GetRepositoryOptionsCompletedEventHandler GetRepositoryOptionsCompletedEventHandlerVariable_ = getRepositoryOptionsCompleted;
                GetRepositoryOptionsCompletedEventHandler GetRepositoryOptionsCompletedEventHandlerVariable2;
                do {
                    GetRepositoryOptionsCompletedEventHandlerVariable2 = GetRepositoryOptionsCompletedEventHandlerVariable_;
                    // Worked case: the field is [R1] and value is [R2,R3]. Combine builds
                    // [R1,R2,R3] as one new delegate.
                    GetRepositoryOptionsCompletedEventHandler GetRepositoryOptionsCompletedEventHandlerVariable3 = ((GetRepositoryOptionsCompletedEventHandler)(System.Delegate.Combine(GetRepositoryOptionsCompletedEventHandlerVariable2, value)));
                    GetRepositoryOptionsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getRepositoryOptionsCompleted, GetRepositoryOptionsCompletedEventHandlerVariable3, GetRepositoryOptionsCompletedEventHandlerVariable2);
                } 
                while ((GetRepositoryOptionsCompletedEventHandlerVariable_ != GetRepositoryOptionsCompletedEventHandlerVariable2));
            }
            // Removing a multicast value takes its handlers out as a group, provided they sit
            // together in the stored list.
            remove {
                GetRepositoryOptionsCompletedEventHandler GetRepositoryOptionsCompletedEventHandlerVariable_ = getRepositoryOptionsCompleted;
                GetRepositoryOptionsCompletedEventHandler GetRepositoryOptionsCompletedEventHandlerVariable2;
                do {
                    GetRepositoryOptionsCompletedEventHandlerVariable2 = GetRepositoryOptionsCompletedEventHandlerVariable_;
                    // Worked case: with [R1,R2,R3] stored, removing [R2,R3] gives [R1], while
                    // removing [R3,R2] leaves all three because the order does not match.
                    GetRepositoryOptionsCompletedEventHandler GetRepositoryOptionsCompletedEventHandlerVariable3 = ((GetRepositoryOptionsCompletedEventHandler)(System.Delegate.Remove(GetRepositoryOptionsCompletedEventHandlerVariable2, value)));
                    GetRepositoryOptionsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getRepositoryOptionsCompleted, GetRepositoryOptionsCompletedEventHandlerVariable3, GetRepositoryOptionsCompletedEventHandlerVariable2);
                } 
                while ((GetRepositoryOptionsCompletedEventHandlerVariable_ != GetRepositoryOptionsCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// GetObjectPropertiesCompleted keeps its handlers in getObjectPropertiesCompleted, managed
        /// like every other event in this class.
        /// </summary>
        public event GetObjectPropertiesCompletedEventHandler GetObjectPropertiesCompleted {
            add {
                GetObjectPropertiesCompletedEventHandler GetObjectPropertiesCompletedEventHandlerVariable_ = getObjectPropertiesCompleted;
                GetObjectPropertiesCompletedEventHandler GetObjectPropertiesCompletedEventHandlerVariable2;
                do {
                    GetObjectPropertiesCompletedEventHandlerVariable2 = GetObjectPropertiesCompletedEventHandlerVariable_;
                    // Combine builds the new list from this pass's snapshot only, so a retry never
                    // appends value twice.
                    GetObjectPropertiesCompletedEventHandler GetObjectPropertiesCompletedEventHandlerVariable3 = ((GetObjectPropertiesCompletedEventHandler)(System.Delegate.Combine(GetObjectPropertiesCompletedEventHandlerVariable2, value)));
                    // A failed exchange leaves the field as the other thread set it; nothing from
                    // this pass is written.
                    GetObjectPropertiesCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getObjectPropertiesCompleted, GetObjectPropertiesCompletedEventHandlerVariable3, GetObjectPropertiesCompletedEventHandlerVariable2);
                } 
                while ((GetObjectPropertiesCompletedEventHandlerVariable_ != GetObjectPropertiesCompletedEventHandlerVariable2));
            }
            // The remove side uses the same field and the same exit condition as the add side.
            remove {
                GetObjectPropertiesCompletedEventHandler GetObjectPropertiesCompletedEventHandlerVariable_ = getObjectPropertiesCompleted;
                GetObjectPropertiesCompletedEventHandler GetObjectPropertiesCompletedEventHandlerVariable2;
                do {
                    GetObjectPropertiesCompletedEventHandlerVariable2 = GetObjectPropertiesCompletedEventHandlerVariable_;
                    // Removing the same handler twice from [G] gives null the first time, then
                    // null again, and the second exchange stores null over null.
                    GetObjectPropertiesCompletedEventHandler GetObjectPropertiesCompletedEventHandlerVariable3 = ((GetObjectPropertiesCompletedEventHandler)(System.Delegate.Remove(GetObjectPropertiesCompletedEventHandlerVariable2, value)));
                    GetObjectPropertiesCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getObjectPropertiesCompleted, GetObjectPropertiesCompletedEventHandlerVariable3, GetObjectPropertiesCompletedEventHandlerVariable2);
                } 
                while ((GetObjectPropertiesCompletedEventHandlerVariable_ != GetObjectPropertiesCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// GetExtObjectPropertiesCompleted has a separate list in getExtObjectPropertiesCompleted,
        /// independent of GetObjectPropertiesCompleted's list.
        /// </summary>
        public event GetExtObjectPropertiesCompletedEventHandler GetExtObjectPropertiesCompleted {
            add {
                GetExtObjectPropertiesCompletedEventHandler GetExtObjectPropertiesCompletedEventHandlerVariable_ = getExtObjectPropertiesCompleted;
                GetExtObjectPropertiesCompletedEventHandler GetExtObjectPropertiesCompletedEventHandlerVariable2;
                do {
                    // Keeping the snapshot apart from the tracking local lets the while test tell
                    // whether the exchange found what it expected.
                    GetExtObjectPropertiesCompletedEventHandlerVariable2 = GetExtObjectPropertiesCompletedEventHandlerVariable_;
                    GetExtObjectPropertiesCompletedEventHandler GetExtObjectPropertiesCompletedEventHandlerVariable3 = ((GetExtObjectPropertiesCompletedEventHandler)(System.Delegate.Combine(GetExtObjectPropertiesCompletedEventHandlerVariable2, value)));
                    // When this exchange succeeds, the new list is visible to any later read of
                    // getExtObjectPropertiesCompleted, because Interlocked operations act as full
                    // memory barriers.
                    GetExtObjectPropertiesCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getExtObjectPropertiesCompleted, GetExtObjectPropertiesCompletedEventHandlerVariable3, GetExtObjectPropertiesCompletedEventHandlerVariable2);
                } 
                while ((GetExtObjectPropertiesCompletedEventHandlerVariable_ != GetExtObjectPropertiesCompletedEventHandlerVariable2));
            }
            // Unsubscribing rebuilds the list without the handler and swaps it in the same way.
            remove {
                GetExtObjectPropertiesCompletedEventHandler GetExtObjectPropertiesCompletedEventHandlerVariable_ = getExtObjectPropertiesCompleted;
                GetExtObjectPropertiesCompletedEventHandler GetExtObjectPropertiesCompletedEventHandlerVariable2;
                do {
                    GetExtObjectPropertiesCompletedEventHandlerVariable2 = GetExtObjectPropertiesCompletedEventHandlerVariable_;
                    // Remove returns a new delegate whenever it finds value, so the snapshot held
                    // by any earlier reader keeps its full handler list.
                    GetExtObjectPropertiesCompletedEventHandler GetExtObjectPropertiesCompletedEventHandlerVariable3 = ((GetExtObjectPropertiesCompletedEventHandler)(System.Delegate.Remove(GetExtObjectPropertiesCompletedEventHandlerVariable2, value)));
                    GetExtObjectPropertiesCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getExtObjectPropertiesCompleted, GetExtObjectPropertiesCompletedEventHandlerVariable3, GetExtObjectPropertiesCompletedEventHandlerVariable2);
                } 
                while ((GetExtObjectPropertiesCompletedEventHandlerVariable_ != GetExtObjectPropertiesCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// ListSerialNumsCompleted stores its subscribers in listSerialNumsCompleted, using the
        /// common add and remove loops.
        /// </summary>
        public event ListSerialNumsCompletedEventHandler ListSerialNumsCompleted {
            add {
                ListSerialNumsCompletedEventHandler ListSerialNumsCompletedEventHandlerVariable_ = listSerialNumsCompleted;
                ListSerialNumsCompletedEventHandler ListSerialNumsCompletedEventHandlerVariable2;
                do {
                    // The snapshot is taken before building, so the list that is built and the
                    // list that is compared are the same value.
                    ListSerialNumsCompletedEventHandlerVariable2 = ListSerialNumsCompletedEventHandlerVariable_;
                    // Worked case: the field holds [S1] and two adds of the same handler S2 race.
                    // Both retry into place, leaving [S1,S2,S2].
                    ListSerialNumsCompletedEventHandler ListSerialNumsCompletedEventHandlerVariable3 = ((ListSerialNumsCompletedEventHandler)(System.Delegate.Combine(ListSerialNumsCompletedEventHandlerVariable2, value)));
                    ListSerialNumsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref listSerialNumsCompleted, ListSerialNumsCompletedEventHandlerVariable3, ListSerialNumsCompletedEventHandlerVariable2);
                } 
                while ((ListSerialNumsCompletedEventHandlerVariable_ != ListSerialNumsCompletedEventHandlerVariable2));
            }
            // Subscribers can be removed while others are being added on other threads; each
            // removal retries on top of whatever was stored last.
            remove {
                ListSerialNumsCompletedEventHandler ListSerialNumsCompletedEventHandlerVariable_ = listSerialNumsCompleted;
                ListSerialNumsCompletedEventHandler ListSerialNumsCompletedEventHandlerVariable2;
                do {
                    ListSerialNumsCompletedEventHandlerVariable2 = ListSerialNumsCompletedEventHandlerVariable_;
                    // From [S1,S2,S2], one removal of S2 leaves [S1,S2], matching one removal for
                    // each of the two adds.
                    ListSerialNumsCompletedEventHandler ListSerialNumsCompletedEventHandlerVariable3 = ((ListSerialNumsCompletedEventHandler)(System.Delegate.Remove(ListSerialNumsCompletedEventHandlerVariable2, value)));
                    ListSerialNumsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref listSerialNumsCompleted, ListSerialNumsCompletedEventHandlerVariable3, ListSerialNumsCompletedEventHandlerVariable2);
                } 
                while ((ListSerialNumsCompletedEventHandlerVariable_ != ListSerialNumsCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// ListOldSerialNumsCompleted keeps a list separate from ListSerialNumsCompleted's, held in
        /// listOldSerialNumsCompleted.
        /// </summary>
        public event ListOldSerialNumsCompletedEventHandler ListOldSerialNumsCompleted {
            add {
                ListOldSerialNumsCompletedEventHandler ListOldSerialNumsCompletedEventHandlerVariable_ = listOldSerialNumsCompleted;
                ListOldSerialNumsCompletedEventHandler ListOldSerialNumsCompletedEventHandlerVariable2;
                do {
                    // Each pass copies the latest known value into the snapshot before doing
                    // anything else.
                    ListOldSerialNumsCompletedEventHandlerVariable2 = ListOldSerialNumsCompletedEventHandlerVariable_;
                    ListOldSerialNumsCompletedEventHandler ListOldSerialNumsCompletedEventHandlerVariable3 = ((ListOldSerialNumsCompletedEventHandler)(System.Delegate.Combine(ListOldSerialNumsCompletedEventHandlerVariable2, value)));
                    // If another thread swapped the field between the snapshot and this call, the
                    // returned value differs and the loop tries again.
                    ListOldSerialNumsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref listOldSerialNumsCompleted, ListOldSerialNumsCompletedEventHandlerVariable3, ListOldSerialNumsCompletedEventHandlerVariable2);
                } 
                while ((ListOldSerialNumsCompletedEventHandlerVariable_ != ListOldSerialNumsCompletedEventHandlerVariable2));
            }
            // This remove loop keeps the same guarantees as the add loop: no lock, no lost update,
            // any number of passes.
            remove {
                ListOldSerialNumsCompletedEventHandler ListOldSerialNumsCompletedEventHandlerVariable_ = listOldSerialNumsCompleted;
                ListOldSerialNumsCompletedEventHandler ListOldSerialNumsCompletedEventHandlerVariable2;
                do {
                    ListOldSerialNumsCompletedEventHandlerVariable2 = ListOldSerialNumsCompletedEventHandlerVariable_;
                    // If value is not in the list, the list is unchanged and the loop finishes
                    // after one pass.
                    ListOldSerialNumsCompletedEventHandler ListOldSerialNumsCompletedEventHandlerVariable3 = ((ListOldSerialNumsCompletedEventHandler)(System.Delegate.Remove(ListOldSerialNumsCompletedEventHandlerVariable2, value)));
                    ListOldSerialNumsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref listOldSerialNumsCompleted, ListOldSerialNumsCompletedEventHandlerVariable3, ListOldSerialNumsCompletedEventHandlerVariable2);
                } 
                while ((ListOldSerialNumsCompletedEventHandlerVariable_ != ListOldSerialNumsCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// GetObjVerIDTreeRevOriginCompleted stores its handlers in
        /// getObjVerIDTreeRevOriginCompleted, changed only by these two accessors' exchange loops.
        /// </summary>
        public event GetObjVerIDTreeRevOriginCompletedEventHandler GetObjVerIDTreeRevOriginCompleted {
            add {
                GetObjVerIDTreeRevOriginCompletedEventHandler GetObjVerIDTreeRevOriginCompletedEventHandlerVariable_ = getObjVerIDTreeRevOriginCompleted;
                GetObjVerIDTreeRevOriginCompletedEventHandler GetObjVerIDTreeRevOriginCompletedEventHandlerVariable2;
                do {
                    // Resetting the snapshot at the start of each pass is what lets a retry work
                    // on the value another thread just stored.
                    GetObjVerIDTreeRevOriginCompletedEventHandlerVariable2 = GetObjVerIDTreeRevOriginCompletedEventHandlerVariable_;
                    // The new delegate is built before the exchange and thrown away if the
                    // exchange fails.
                    GetObjVerIDTreeRevOriginCompletedEventHandler GetObjVerIDTreeRevOriginCompletedEventHandlerVariable3 = ((GetObjVerIDTreeRevOriginCompletedEventHandler)(System.Delegate.Combine(GetObjVerIDTreeRevOriginCompletedEventHandlerVariable2, value)));
                    GetObjVerIDTreeRevOriginCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getObjVerIDTreeRevOriginCompleted, GetObjVerIDTreeRevOriginCompletedEventHandlerVariable3, GetObjVerIDTreeRevOriginCompletedEventHandlerVariable2);
                } 
                while ((GetObjVerIDTreeRevOriginCompletedEventHandlerVariable_ != GetObjVerIDTreeRevOriginCompletedEventHandlerVariable2));
            }
            // Remove follows the same steps, so a concurrent add and remove on this event both
            // take effect.
            remove {
                GetObjVerIDTreeRevOriginCompletedEventHandler GetObjVerIDTreeRevOriginCompletedEventHandlerVariable_ = getObjVerIDTreeRevOriginCompleted;
                GetObjVerIDTreeRevOriginCompletedEventHandler GetObjVerIDTreeRevOriginCompletedEventHandlerVariable2;
                do {
                    GetObjVerIDTreeRevOriginCompletedEventHandlerVariable2 = GetObjVerIDTreeRevOriginCompletedEventHandlerVariable_;
                    // Worked case: with [T1,T2] stored, removing T1 while T2 is being removed on
                    // another thread leaves null after both exchanges, in either order.
                    GetObjVerIDTreeRevOriginCompletedEventHandler GetObjVerIDTreeRevOriginCompletedEventHandlerVariable3 = ((GetObjVerIDTreeRevOriginCompletedEventHandler)(System.Delegate.Remove(GetObjVerIDTreeRevOriginCompletedEventHandlerVariable2, value)));
                    GetObjVerIDTreeRevOriginCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getObjVerIDTreeRevOriginCompleted, GetObjVerIDTreeRevOriginCompletedEventHandlerVariable3, GetObjVerIDTreeRevOriginCompletedEventHandlerVariable2);
                } 
                while ((GetObjVerIDTreeRevOriginCompletedEventHandlerVariable_ != GetObjVerIDTreeRevOriginCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// PingCompleted keeps its subscribers in pingCompleted, updated through the same
        /// compare-and-swap loop as the other completion events.
        /// </summary>
        public event PingCompletedEventHandler PingCompleted {
            add {
                PingCompletedEventHandler PingCompletedEventHandlerVariable_ = pingCompleted;
                PingCompletedEventHandler PingCompletedEventHandlerVariable2;
                do {
                    // The snapshot taken here is the only value this pass relies on; the field
                    // itself is not re-read until the exchange.
                    PingCompletedEventHandlerVariable2 = PingCompletedEventHandlerVariable_;
                    // Worked case: the field is null and value is null. Combine returns null, the
                    // exchange stores null, and the loop ends after one pass.
                    PingCompletedEventHandler PingCompletedEventHandlerVariable3 = ((PingCompletedEventHandler)(System.Delegate.Combine(PingCompletedEventHandlerVariable2, value)));
                    PingCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref pingCompleted, PingCompletedEventHandlerVariable3, PingCompletedEventHandlerVariable2);
                } 
                while ((PingCompletedEventHandlerVariable_ != PingCompletedEventHandlerVariable2));
            }
            // This remove accessor stops once its exchange writes over the snapshot it expected.
            remove {
                PingCompletedEventHandler PingCompletedEventHandlerVariable_ = pingCompleted;
                PingCompletedEventHandler PingCompletedEventHandlerVariable2;
                do {
                    PingCompletedEventHandlerVariable2 = PingCompletedEventHandlerVariable_;
                    // Removing from [P1] the handler P1 gives null, leaving no subscriber for
                    // PingCompleted.
                    PingCompletedEventHandler PingCompletedEventHandlerVariable3 = ((PingCompletedEventHandler)(System.Delegate.Remove(PingCompletedEventHandlerVariable2, value)));
                    PingCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref pingCompleted, PingCompletedEventHandlerVariable3, PingCompletedEventHandlerVariable2);
                } 
                while ((PingCompletedEventHandlerVariable_ != PingCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// ValidateSessionCompleted keeps its handlers in validateSessionCompleted, with the same
        /// lock-free accessor pair.
        /// </summary>
        public event ValidateSessionCompletedEventHandler ValidateSessionCompleted {
            add {
                ValidateSessionCompletedEventHandler ValidateSessionCompletedEventHandlerVariable_ = validateSessionCompleted;
                ValidateSessionCompletedEventHandler ValidateSessionCompletedEventHandlerVariable2;
                do {
                    // At the start of each pass the snapshot is set to the value most recently
                    // read from the field.
                    ValidateSessionCompletedEventHandlerVariable2 = ValidateSessionCompletedEventHandlerVariable_;
                    ValidateSessionCompletedEventHandler ValidateSessionCompletedEventHandlerVariable3 = ((ValidateSessionCompletedEventHandler)(System.Delegate.Combine(ValidateSessionCompletedEventHandlerVariable2, value)));
                    // The loop's exit test relies on this exchange returning the snapshot when,
                    // and only when, the write took place.
                    ValidateSessionCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref validateSessionCompleted, ValidateSessionCompletedEventHandlerVariable3, ValidateSessionCompletedEventHandlerVariable2);
                } 
                while ((ValidateSessionCompletedEventHandlerVariable_ != ValidateSessionCompletedEventHandlerVariable2));
            }
            // Removal goes through the same loop, so a handler taken off here stays off even if
            // another thread is adding at that moment.
            remove {
                ValidateSessionCompletedEventHandler ValidateSessionCompletedEventHandlerVariable_ = validateSessionCompleted;
                ValidateSessionCompletedEventHandler ValidateSessionCompletedEventHandlerVariable2;
                do {
                    ValidateSessionCompletedEventHandlerVariable2 = ValidateSessionCompletedEventHandlerVariable_;
                    // With [V1,V2,V1] stored, removing V1 gives [V1,V2]; a second removal gives
                    // [V2].
                    ValidateSessionCompletedEventHandler ValidateSessionCompletedEventHandlerVariable3 = ((ValidateSessionCompletedEventHandler)(System.Delegate.Remove(ValidateSessionCompletedEventHandlerVariable2, value)));
                    ValidateSessionCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref validateSessionCompleted, ValidateSessionCompletedEventHandlerVariable3, ValidateSessionCompletedEventHandlerVariable2);
                } 
                while ((ValidateSessionCompletedEventHandlerVariable_ != ValidateSessionCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// BeginLabelQueryCompleted stores its subscribers in beginLabelQueryCompleted and uses the
        /// common compare-and-swap accessors.
        /// </summary>
        public event BeginLabelQueryCompletedEventHandler BeginLabelQueryCompleted {
            add {
                BeginLabelQueryCompletedEventHandler BeginLabelQueryCompletedEventHandlerVariable_ = beginLabelQueryCompleted;
                BeginLabelQueryCompletedEventHandler BeginLabelQueryCompletedEventHandlerVariable2;
                do {
                    // The snapshot is a copied reference, so another thread's write to the field
                    // leaves this pass's input alone.
                    BeginLabelQueryCompletedEventHandlerVariable2 = BeginLabelQueryCompletedEventHandlerVariable_;
                    BeginLabelQueryCompletedEventHandler BeginLabelQueryCompletedEventHandlerVariable3 = ((BeginLabelQueryCompletedEventHandler)(System.Delegate.Combine(BeginLabelQueryCompletedEventHandlerVariable2, value)));
                    // Worked case: three threads each add one handler to [L]. Each exchange that
                    // fails retries on a longer list, and the field ends with L followed by all
                    // three handlers in the order their exchanges succeeded.
                    BeginLabelQueryCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref beginLabelQueryCompleted, BeginLabelQueryCompletedEventHandlerVariable3, BeginLabelQueryCompletedEventHandlerVariable2);
                } 
                while ((BeginLabelQueryCompletedEventHandlerVariable_ != BeginLabelQueryCompletedEventHandlerVariable2));
            }
            // The remove accessor uses the same snapshot and exchange steps, so racing subscribers
            // and unsubscribers never overwrite each other's changes.
            remove {
                BeginLabelQueryCompletedEventHandler BeginLabelQueryCompletedEventHandlerVariable_ = beginLabelQueryCompleted;
                BeginLabelQueryCompletedEventHandler BeginLabelQueryCompletedEventHandlerVariable2;
                do {
                    BeginLabelQueryCompletedEventHandlerVariable2 = BeginLabelQueryCompletedEventHandlerVariable_;
                    // Remove builds the smaller list from the snapshot; the exchange below decides
                    // whether it is published.
                    BeginLabelQueryCompletedEventHandler BeginLabelQueryCompletedEventHandlerVariable3 = ((BeginLabelQueryCompletedEventHandler)(System.Delegate.Remove(BeginLabelQueryCompletedEventHandlerVariable2, value)));
                    BeginLabelQueryCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref beginLabelQueryCompleted, BeginLabelQueryCompletedEventHandlerVariable3, BeginLabelQueryCompletedEventHandlerVariable2);
                } 
                while ((BeginLabelQueryCompletedEventHandlerVariable_ != BeginLabelQueryCompletedEventHandlerVariable2));
            }
        }
        
        /// <summary>
        /// GetLabelQueryItemsCompleted keeps its handlers in getLabelQueryItemsCompleted, following
        /// the same pattern as BeginLabelQueryCompleted but with a separate list.
        /// </summary>
        public event GetLabelQueryItemsCompletedEventHandler GetLabelQueryItemsCompleted {
            add {
                GetLabelQueryItemsCompletedEventHandler GetLabelQueryItemsCompletedEventHandlerVariable_ = getLabelQueryItemsCompleted;
                GetLabelQueryItemsCompletedEventHandler GetLabelQueryItemsCompletedEventHandlerVariable2;
                do {
                    // Each retry starts by copying the value returned by the last failed exchange
                    // into the snapshot.
                    GetLabelQueryItemsCompletedEventHandlerVariable2 = GetLabelQueryItemsCompletedEventHandlerVariable_;
                    GetLabelQueryItemsCompletedEventHandler GetLabelQueryItemsCompletedEventHandlerVariable3 = ((GetLabelQueryItemsCompletedEventHandler)(System.Delegate.Combine(GetLabelQueryItemsCompletedEventHandlerVariable2, value)));
                    // A successful exchange publishes the new list at once for the next reader of
                    // getLabelQueryItemsCompleted.
                    GetLabelQueryItemsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getLabelQueryItemsCompleted, GetLabelQueryItemsCompletedEventHandlerVariable3, GetLabelQueryItemsCompletedEventHandlerVariable2);
                } 
                while ((GetLabelQueryItemsCompletedEventHandlerVariable_ != GetLabelQueryItemsCompletedEventHandlerVariable2));
            }
            // Unsubscribing here affects only this event's list.
            remove {
                GetLabelQueryItemsCompletedEventHandler GetLabelQueryItemsCompletedEventHandlerVariable_ = getLabelQueryItemsCompleted;
                GetLabelQueryItemsCompletedEventHandler GetLabelQueryItemsCompletedEventHandlerVariable2;
                do {
                    GetLabelQueryItemsCompletedEventHandlerVariable2 = GetLabelQueryItemsCompletedEventHandlerVariable_;
                    // Worked case: with [Q1,Q2] stored, removing Q2 gives [Q1], and removing Q1
                    // afterwards gives null.
                    GetLabelQueryItemsCompletedEventHandler GetLabelQueryItemsCompletedEventHandlerVariable3 = ((GetLabelQueryItemsCompletedEventHandler)(System.Delegate.Remove(GetLabelQueryItemsCompletedEventHandlerVariable2, value)));
                    GetLabelQueryItemsCompletedEventHandlerVariable_ = System.Threading.Interlocked.CompareExchange(ref getLabelQueryItemsCompleted, GetLabelQueryItemsCompletedEventHandlerVariable3, GetLabelQueryItemsCompletedEventHandlerVariable2);
                } 
                while ((GetLabelQueryItemsCompletedEventHandlerVariable_ != GetLabelQueryItemsCompletedEventHandlerVariable2));
            }
        }
    }
}
