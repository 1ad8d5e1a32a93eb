/*
 * Lets callers subscribe and unsubscribe handlers for twenty-seven events on the partial
 * VaultService SOAP client class without taking a lock. Every event has explicit add and remove
 * accessors that follow one scheme. Each accessor reads its backing delegate field, builds a new
 * combined or reduced delegate from that snapshot, and publishes it with
 * Interlocked.CompareExchange, retrying until no other thread has changed the field in between.
 * Delegates are immutable, so any code that later reads one of these fields sees a complete
 * invocation list, never a half-updated one. Each accessor touches only its own field, so
 * subscribing to one event never contends with subscribing to another.
 */
namespace VaultClientNetLib.ClientService {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    public partial class VaultService : System.Web.Services.Protocols.SoapHttpClientProtocol {

		/// <summary>
		/// EndLabelQueryCompleted keeps its subscribers in the endLabelQueryCompleted field. Its
		/// add and remove accessors use a compare-and-swap loop instead of a lock, so concurrent
		/// subscribe and unsubscribe calls from different threads cannot overwrite each other's
		/// changes.
		/// </summary>
		public event EndLabelQueryCompletedEventHandler EndLabelQueryCompleted {
			// Add never blocks. It retries until its combined delegate is stored over an unchanged
			// field. Adding null leaves the list as it is, because Combine returns the existing
			// delegate and the swap writes back the same reference.
			add {
				// Holds the snapshot that the new delegate was built from. The swap succeeds only
				// while the field still refers to exactly this instance.
				EndLabelQueryCompletedEventHandler endLabelQueryCompletedEventHandler;
				// The first read happens outside the loop. On each retry, the value
				// CompareExchange returned becomes the next snapshot, so the field is not read a
				// second time per attempt.
				EndLabelQueryCompletedEventHandler prev = endLabelQueryCompleted;
				// The loop condition compares through object casts, so only reference identity
				// counts. A different delegate instance holding the same handlers is still treated
				// as a change and forces another pass.
				do {
					endLabelQueryCompletedEventHandler = prev;
					// Combine returns a new delegate with value appended after the snapshot's
					// handlers, or value alone when the snapshot is null. The snapshot itself is
					// left untouched. Subscribing the same handler twice gives it two entries, so
					// it runs twice.
					EndLabelQueryCompletedEventHandler next = (EndLabelQueryCompletedEventHandler)System.Delegate.Combine(endLabelQueryCompletedEventHandler, value);
					// CompareExchange stores next only if the field still equals the snapshot, and
					// it always returns what the field held. Example: the snapshot is A, and
					// another thread stores A+C first. The call returns A+C, which differs from A,
					// so the next pass builds A+C+B instead of discarding C.
					prev = System.Threading.Interlocked.CompareExchange(ref this.endLabelQueryCompleted, next, endLabelQueryCompletedEventHandler);
				} while ((object)prev != (object)endLabelQueryCompletedEventHandler);
			}
			// Remove mirrors add, but it builds the reduced list with Delegate.Remove and
			// publishes it with the same retry loop.
			remove {
				EndLabelQueryCompletedEventHandler endLabelQueryCompletedEventHandler;
				// A stale first read costs at most one extra pass, because the swap checks the
				// field's current value atomically.
				EndLabelQueryCompletedEventHandler prev = endLabelQueryCompleted;
				do {
					endLabelQueryCompletedEventHandler = prev;
					// Delegate.Remove drops the last occurrence of value from the snapshot.
					// Example: for A+B+A, removing A leaves A+B. Removing the only handler A
					// yields null, so the event has no subscribers. If value is absent, the
					// snapshot comes back unchanged and the swap changes nothing.
					EndLabelQueryCompletedEventHandler removed = (EndLabelQueryCompletedEventHandler)System.Delegate.Remove(endLabelQueryCompletedEventHandler, value);
					// If a concurrent add lands between the read and this swap, the swap fails and
					// the loop retries from the newer list, so the newly added handler is kept.
					prev = System.Threading.Interlocked.CompareExchange(ref this.endLabelQueryCompleted, removed, endLabelQueryCompletedEventHandler);
				} while ((object)prev != (object)endLabelQueryCompletedEventHandler);
			}
		}

        /// <summary>
        /// BeginMergeBranchesHistoryQueryCompleted uses the same lock-free scheme on the
        /// beginMergeBranchesHistoryQueryCompleted field. Because its state is separate, contention
        /// on other events never delays it.
        /// </summary>
        public event BeginMergeBranchesHistoryQueryCompletedEventHandler BeginMergeBranchesHistoryQueryCompleted {
            // Each pass costs one Combine and one CompareExchange. The loop repeats only when
            // another thread wrote this same field during the pass.
            add {
				BeginMergeBranchesHistoryQueryCompletedEventHandler beginMergeBranchesHistoryQueryCompletedEventHandler;
				BeginMergeBranchesHistoryQueryCompletedEventHandler prev = beginMergeBranchesHistoryQueryCompleted;
				do {
					beginMergeBranchesHistoryQueryCompletedEventHandler = prev;
					// The cast back from Delegate cannot fail, because the snapshot and value
					// share the event's delegate type. Handlers run in subscription order, so the
					// new one is invoked last.
					BeginMergeBranchesHistoryQueryCompletedEventHandler next = (BeginMergeBranchesHistoryQueryCompletedEventHandler)System.Delegate.Combine(beginMergeBranchesHistoryQueryCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.beginMergeBranchesHistoryQueryCompleted, next, beginMergeBranchesHistoryQueryCompletedEventHandler);
				} while ((object)prev != (object)beginMergeBranchesHistoryQueryCompletedEventHandler);
            }
            // A handler removed here may still be called by code that captured the earlier
            // delegate before the swap, because that captured instance is never modified.
            remove {
				BeginMergeBranchesHistoryQueryCompletedEventHandler beginMergeBranchesHistoryQueryCompletedEventHandler;
				BeginMergeBranchesHistoryQueryCompletedEventHandler prev = beginMergeBranchesHistoryQueryCompleted;
				do {
					beginMergeBranchesHistoryQueryCompletedEventHandler = prev;
					// When value is a multicast delegate, Remove takes out its whole handler
					// sequence only if that sequence appears contiguously. Removing B+C from
					// A+B+C+D gives A+D, but removing B+D from it removes nothing.
					BeginMergeBranchesHistoryQueryCompletedEventHandler removed = (BeginMergeBranchesHistoryQueryCompletedEventHandler)System.Delegate.Remove(beginMergeBranchesHistoryQueryCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.beginMergeBranchesHistoryQueryCompleted, removed, beginMergeBranchesHistoryQueryCompletedEventHandler);
				} while ((object)prev != (object)beginMergeBranchesHistoryQueryCompletedEventHandler);
            }
        }

		/// <summary>
		/// GetLabelStructureCompleted stores its subscribers in getLabelStructureCompleted and
		/// updates them through the same compare-and-swap accessors.
		/// </summary>
		public event GetLabelStructureCompletedEventHandler GetLabelStructureCompleted {
			// Two threads adding X and Y at once both succeed. One wins the first swap, and the
			// other retries on the winner's list, ending with both handlers in the field.
			add {
				GetLabelStructureCompletedEventHandler getLabelStructureCompletedEventHandler;
				GetLabelStructureCompletedEventHandler prev = getLabelStructureCompleted;
				do {
					getLabelStructureCompletedEventHandler = prev;
					GetLabelStructureCompletedEventHandler next = (GetLabelStructureCompletedEventHandler)System.Delegate.Combine(getLabelStructureCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.getLabelStructureCompleted, next, getLabelStructureCompletedEventHandler);
				} while ((object)prev != (object)getLabelStructureCompletedEventHandler);
			}
			// Unsubscribing a handler that was never added is allowed. Remove returns the
			// snapshot, the swap stores the same reference, and the loop ends after one pass.
			remove {
				GetLabelStructureCompletedEventHandler getLabelStructureCompletedEventHandler;
				GetLabelStructureCompletedEventHandler prev = getLabelStructureCompleted;
				do {
					getLabelStructureCompletedEventHandler = prev;
					GetLabelStructureCompletedEventHandler removed = (GetLabelStructureCompletedEventHandler)System.Delegate.Remove(getLabelStructureCompletedEventHandler, value);
					// A mismatch means another subscriber changed the list. The returned value
					// becomes the new snapshot, and the removal is redone on it.
					prev = System.Threading.Interlocked.CompareExchange(ref this.getLabelStructureCompleted, removed, getLabelStructureCompletedEventHandler);
				} while ((object)prev != (object)getLabelStructureCompletedEventHandler);
			}
		}

		/// <summary>
		/// GetFolderEntriesCompleted follows the same pattern, with getFolderEntriesCompleted as
		/// the single field both accessors read and swap.
		/// </summary>
		public event GetFolderEntriesCompletedEventHandler GetFolderEntriesCompleted {
			// Starting from an empty field, the first add combines null with value, so the field
			// ends up holding value itself rather than a wrapper.
			add {
				GetFolderEntriesCompletedEventHandler getFolderEntriesCompletedEventHandler;
				GetFolderEntriesCompletedEventHandler prev = getFolderEntriesCompleted;
				do {
					getFolderEntriesCompletedEventHandler = prev;
					GetFolderEntriesCompletedEventHandler next = (GetFolderEntriesCompletedEventHandler)System.Delegate.Combine(getFolderEntriesCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.getFolderEntriesCompleted, next, getFolderEntriesCompletedEventHandler);
				} while ((object)prev != (object)getFolderEntriesCompletedEventHandler);
			}
			// Removal never fails for lack of a handler. At worst it leaves the list unchanged.
			remove {
				GetFolderEntriesCompletedEventHandler getFolderEntriesCompletedEventHandler;
				GetFolderEntriesCompletedEventHandler prev = getFolderEntriesCompleted;
				do {
					getFolderEntriesCompletedEventHandler = prev;
					// Removing the last remaining handler sets the field back to null, the same
					// state as before any subscription.
					GetFolderEntriesCompletedEventHandler removed = (GetFolderEntriesCompletedEventHandler)System.Delegate.Remove(getFolderEntriesCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.getFolderEntriesCompleted, removed, getFolderEntriesCompletedEventHandler);
				} while ((object)prev != (object)getFolderEntriesCompletedEventHandler);
			}
		}

		/// <summary>
		/// PromoteLabelItemsCompleted keeps its handlers in promoteLabelItemsCompleted, updated
		/// without locks so subscribing from any thread is allowed.
		/// </summary>
		public event PromoteLabelItemsCompletedEventHandler PromoteLabelItemsCompleted {
			// The add builds a fresh delegate each attempt. A delegate built on a failed attempt
			// is simply discarded.
			add {
				PromoteLabelItemsCompletedEventHandler promoteLabelItemsCompletedEventHandler;
				PromoteLabelItemsCompletedEventHandler prev = promoteLabelItemsCompleted;
				do {
					promoteLabelItemsCompletedEventHandler = prev;
					PromoteLabelItemsCompletedEventHandler next = (PromoteLabelItemsCompletedEventHandler)System.Delegate.Combine(promoteLabelItemsCompletedEventHandler, value);
					// The write and the comparison happen as one atomic step, so no other thread
					// can slip a change in between them.
					prev = System.Threading.Interlocked.CompareExchange(ref this.promoteLabelItemsCompleted, next, promoteLabelItemsCompletedEventHandler);
				} while ((object)prev != (object)promoteLabelItemsCompletedEventHandler);
			}
			// Unsubscribing retries in the same way as subscribing, so an add and a remove racing
			// on this event both take effect.
			remove {
				PromoteLabelItemsCompletedEventHandler promoteLabelItemsCompletedEventHandler;
				PromoteLabelItemsCompletedEventHandler prev = promoteLabelItemsCompleted;
				do {
					promoteLabelItemsCompletedEventHandler = prev;
					// With a duplicated handler, each removal takes out only the last occurrence.
					// Two removals are needed to clear both entries.
					PromoteLabelItemsCompletedEventHandler removed = (PromoteLabelItemsCompletedEventHandler)System.Delegate.Remove(promoteLabelItemsCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.promoteLabelItemsCompleted, removed, promoteLabelItemsCompletedEventHandler);
				} while ((object)prev != (object)promoteLabelItemsCompletedEventHandler);
			}
		}

		/// <summary>
		/// ImportPromoteLabelItemsCompleted is backed by importPromoteLabelItemsCompleted and has
		/// the same add and remove loops as the other events here.
		/// </summary>
		public event ImportPromoteLabelItemsCompletedEventHandler ImportPromoteLabelItemsCompleted {
			// No handler is ever invoked by these accessors. They only change the stored
			// invocation list.
			add {
				ImportPromoteLabelItemsCompletedEventHandler importPromoteLabelItemsCompletedEventHandler;
				ImportPromoteLabelItemsCompletedEventHandler prev = importPromoteLabelItemsCompleted;
				do {
					importPromoteLabelItemsCompletedEventHandler = prev;
					ImportPromoteLabelItemsCompletedEventHandler next = (ImportPromoteLabelItemsCompletedEventHandler)System.Delegate.Combine(importPromoteLabelItemsCompletedEventHandler, value);
					// Success leaves the returned value equal to the snapshot, which ends the loop
					// after this single attempt.
					prev = System.Threading.Interlocked.CompareExchange(ref this.importPromoteLabelItemsCompleted, next, importPromoteLabelItemsCompletedEventHandler);
				} while ((object)prev != (object)importPromoteLabelItemsCompletedEventHandler);
			}
			// The snapshot read before Remove is what the swap must still find in the field.
			// Otherwise the removal is recomputed on the newer list.
			remove {
				ImportPromoteLabelItemsCompletedEventHandler importPromoteLabelItemsCompletedEventHandler;
				ImportPromoteLabelItemsCompletedEventHandler prev = importPromoteLabelItemsCompleted;
				do {
					importPromoteLabelItemsCompletedEventHandler = prev;
					ImportPromoteLabelItemsCompletedEventHandler removed = (ImportPromoteLabelItemsCompletedEventHandler)System.Delegate.Remove(importPromoteLabelItemsCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.importPromoteLabelItemsCompleted, removed, importPromoteLabelItemsCompletedEventHandler);
				} while ((object)prev != (object)importPromoteLabelItemsCompletedEventHandler);
			}
		}

		/// <summary>
		/// BeginDownloadLabelFilesCompleted keeps its delegate in beginDownloadLabelFilesCompleted,
		/// read and replaced through the compare-and-swap loop.
		/// </summary>
		public event BeginDownloadLabelFilesCompletedEventHandler BeginDownloadLabelFilesCompleted {
			// Because nothing is locked, a subscriber running on another thread cannot be blocked
			// here, and a deadlock with this event's storage cannot occur.
			add {
				BeginDownloadLabelFilesCompletedEventHandler beginDownloadLabelFilesCompletedEventHandler;
				BeginDownloadLabelFilesCompletedEventHandler prev = beginDownloadLabelFilesCompleted;
				do {
					beginDownloadLabelFilesCompletedEventHandler = prev;
					// Combine never changes the snapshot. Any thread already holding the old list
					// keeps calling exactly the handlers that list contained.
					BeginDownloadLabelFilesCompletedEventHandler next = (BeginDownloadLabelFilesCompletedEventHandler)System.Delegate.Combine(beginDownloadLabelFilesCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.beginDownloadLabelFilesCompleted, next, beginDownloadLabelFilesCompletedEventHandler);
				} while ((object)prev != (object)beginDownloadLabelFilesCompletedEventHandler);
			}
			// Remove uses the same read, build and swap steps as add, differing only in
			// Delegate.Remove.
			remove {
				BeginDownloadLabelFilesCompletedEventHandler beginDownloadLabelFilesCompletedEventHandler;
				BeginDownloadLabelFilesCompletedEventHandler prev = beginDownloadLabelFilesCompleted;
				do {
					beginDownloadLabelFilesCompletedEventHandler = prev;
					// Delegate.Remove matches by target and method. A new delegate made from the
					// same instance method on the same object removes an earlier subscription of
					// that method.
					BeginDownloadLabelFilesCompletedEventHandler removed = (BeginDownloadLabelFilesCompletedEventHandler)System.Delegate.Remove(beginDownloadLabelFilesCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.beginDownloadLabelFilesCompleted, removed, beginDownloadLabelFilesCompletedEventHandler);
				} while ((object)prev != (object)beginDownloadLabelFilesCompletedEventHandler);
			}
		}

		/// <summary>
		/// FindVersionsByCRCsCompleted stores its subscribers in findVersionsByCRCsCompleted and
		/// changes them only through atomic swaps in these accessors.
		/// </summary>
		public event FindVersionsByCRCsCompletedEventHandler FindVersionsByCRCsCompleted {
			// Example: the field holds A, and two threads add B and C concurrently. Both read A,
			// and one stores A+B. The other's swap returns A+B, so it retries and stores A+B+C.
			add {
				FindVersionsByCRCsCompletedEventHandler findVersionsByCRCsCompletedEventHandler;
				FindVersionsByCRCsCompletedEventHandler prev = findVersionsByCRCsCompleted;
				do {
					findVersionsByCRCsCompletedEventHandler = prev;
					FindVersionsByCRCsCompletedEventHandler next = (FindVersionsByCRCsCompletedEventHandler)System.Delegate.Combine(findVersionsByCRCsCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.findVersionsByCRCsCompleted, next, findVersionsByCRCsCompletedEventHandler);
				} while ((object)prev != (object)findVersionsByCRCsCompletedEventHandler);
			}
			// Removal under contention behaves like add. Whichever thread loses the swap rebuilds
			// its result from the value the winner stored.
			remove {
				FindVersionsByCRCsCompletedEventHandler findVersionsByCRCsCompletedEventHandler;
				FindVersionsByCRCsCompletedEventHandler prev = findVersionsByCRCsCompleted;
				do {
					findVersionsByCRCsCompletedEventHandler = prev;
					FindVersionsByCRCsCompletedEventHandler removed = (FindVersionsByCRCsCompletedEventHandler)System.Delegate.Remove(findVersionsByCRCsCompletedEventHandler, value);
					// The returned reference is compared, not the handlers inside it, which keeps
					// the check a single pointer comparison.
					prev = System.Threading.Interlocked.CompareExchange(ref this.findVersionsByCRCsCompleted, removed, findVersionsByCRCsCompletedEventHandler);
				} while ((object)prev != (object)findVersionsByCRCsCompletedEventHandler);
			}
		}

		/// <summary>
		/// BlameCompleted is backed by blameCompleted and uses the same lock-free subscription
		/// scheme.
		/// </summary>
		public event BlameCompletedEventHandler BlameCompleted {
			// A null value leaves the field unchanged and exits after one pass.
			add {
				BlameCompletedEventHandler blameCompletedEventHandler;
				BlameCompletedEventHandler prev = blameCompleted;
				do {
					blameCompletedEventHandler = prev;
					BlameCompletedEventHandler next = (BlameCompletedEventHandler)System.Delegate.Combine(blameCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.blameCompleted, next, blameCompletedEventHandler);
				} while ((object)prev != (object)blameCompletedEventHandler);
			}
			// Removing null is likewise harmless, because Delegate.Remove returns the snapshot
			// unchanged.
			remove {
				BlameCompletedEventHandler blameCompletedEventHandler;
				BlameCompletedEventHandler prev = blameCompleted;
				do {
					blameCompletedEventHandler = prev;
					BlameCompletedEventHandler removed = (BlameCompletedEventHandler)System.Delegate.Remove(blameCompletedEventHandler, value);
					// Only a write to blameCompleted by another thread can make this comparison
					// fail. Writes to the other events' fields do not affect it.
					prev = System.Threading.Interlocked.CompareExchange(ref this.blameCompleted, removed, blameCompletedEventHandler);
				} while ((object)prev != (object)blameCompletedEventHandler);
			}
		}

		/// <summary>
		/// SubscribeWatcherCompleted keeps its handlers in subscribeWatcherCompleted and is updated
		/// with the same compare-and-swap loop.
		/// </summary>
		public event SubscribeWatcherCompletedEventHandler SubscribeWatcherCompleted {
			// Handlers are appended in the order their add accessors publish, which may differ
			// from the order the calls started when threads race.
			add {
				SubscribeWatcherCompletedEventHandler subscribeWatcherCompletedEventHandler;
				SubscribeWatcherCompletedEventHandler prev = subscribeWatcherCompleted;
				do {
					subscribeWatcherCompletedEventHandler = prev;
					SubscribeWatcherCompletedEventHandler next = (SubscribeWatcherCompletedEventHandler)System.Delegate.Combine(subscribeWatcherCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.subscribeWatcherCompleted, next, subscribeWatcherCompletedEventHandler);
				} while ((object)prev != (object)subscribeWatcherCompletedEventHandler);
			}
			// The remove accessor takes the same snapshot, rebuilds the list and swaps it, so
			// partial removal is never visible.
			remove {
				SubscribeWatcherCompletedEventHandler subscribeWatcherCompletedEventHandler;
				SubscribeWatcherCompletedEventHandler prev = subscribeWatcherCompleted;
				do {
					subscribeWatcherCompletedEventHandler = prev;
					// For the list A+B, removing B returns A, a single delegate rather than a
					// one-entry multicast list.
					SubscribeWatcherCompletedEventHandler removed = (SubscribeWatcherCompletedEventHandler)System.Delegate.Remove(subscribeWatcherCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.subscribeWatcherCompleted, removed, subscribeWatcherCompletedEventHandler);
				} while ((object)prev != (object)subscribeWatcherCompletedEventHandler);
			}
		}

		/// <summary>
		/// UnsubscribeWatcherCompleted follows the identical pattern with
		/// unsubscribeWatcherCompleted as its field.
		/// </summary>
		public event UnsubscribeWatcherCompletedEventHandler UnsubscribeWatcherCompleted {
			// Each attempt reads nothing but the snapshot and value, so a retry is cheap and
			// cannot observe torn state.
			add {
				UnsubscribeWatcherCompletedEventHandler unsubscribeWatcherCompletedEventHandler;
				UnsubscribeWatcherCompletedEventHandler prev = unsubscribeWatcherCompleted;
				do {
					unsubscribeWatcherCompletedEventHandler = prev;
					UnsubscribeWatcherCompletedEventHandler next = (UnsubscribeWatcherCompletedEventHandler)System.Delegate.Combine(unsubscribeWatcherCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.unsubscribeWatcherCompleted, next, unsubscribeWatcherCompletedEventHandler);
				} while ((object)prev != (object)unsubscribeWatcherCompletedEventHandler);
			}
			// Taking a handler out never disturbs the order of the remaining ones: A+B+C minus B
			// gives A+C.
			remove {
				UnsubscribeWatcherCompletedEventHandler unsubscribeWatcherCompletedEventHandler;
				UnsubscribeWatcherCompletedEventHandler prev = unsubscribeWatcherCompleted;
				do {
					unsubscribeWatcherCompletedEventHandler = prev;
					UnsubscribeWatcherCompletedEventHandler removed = (UnsubscribeWatcherCompletedEventHandler)System.Delegate.Remove(unsubscribeWatcherCompletedEventHandler, value);
					// On failure, the loop keeps the newly observed list and discards the delegate
					// just built from the stale one.
					prev = System.Threading.Interlocked.CompareExchange(ref this.unsubscribeWatcherCompleted, removed, unsubscribeWatcherCompletedEventHandler);
				} while ((object)prev != (object)unsubscribeWatcherCompletedEventHandler);
			}
		}

		/// <summary>
		/// ListWatchersCompleted is backed by listWatchersCompleted and shares the lock-free add
		/// and remove scheme.
		/// </summary>
		public event ListWatchersCompletedEventHandler ListWatchersCompleted {
			// Subscribing the same handler three times yields three entries. Each later removal
			// takes away one of them.
			add {
				ListWatchersCompletedEventHandler listWatchersCompletedEventHandler;
				ListWatchersCompletedEventHandler prev = listWatchersCompleted;
				do {
					listWatchersCompletedEventHandler = prev;
					ListWatchersCompletedEventHandler next = (ListWatchersCompletedEventHandler)System.Delegate.Combine(listWatchersCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.listWatchersCompleted, next, listWatchersCompletedEventHandler);
				} while ((object)prev != (object)listWatchersCompletedEventHandler);
			}
			// Removal is done with a single atomic publish, so code reading the field sees the
			// list either before or after the handler is gone.
			remove {
				ListWatchersCompletedEventHandler listWatchersCompletedEventHandler;
				ListWatchersCompletedEventHandler prev = listWatchersCompleted;
				do {
					listWatchersCompletedEventHandler = prev;
					ListWatchersCompletedEventHandler removed = (ListWatchersCompletedEventHandler)System.Delegate.Remove(listWatchersCompletedEventHandler, value);
					// The loop cannot exit while the field differs from the snapshot, so the
					// stored result always reflects every concurrent change.
					prev = System.Threading.Interlocked.CompareExchange(ref this.listWatchersCompleted, removed, listWatchersCompletedEventHandler);
				} while ((object)prev != (object)listWatchersCompletedEventHandler);
			}
		}

		/// <summary>
		/// GetPublicKeyCompleted keeps its subscribers in getPublicKeyCompleted, with the same
		/// compare-and-swap accessors.
		/// </summary>
		public event GetPublicKeyCompletedEventHandler GetPublicKeyCompleted {
			// Progress is guaranteed overall. Each failed swap means some other thread's swap
			// succeeded.
			add {
				GetPublicKeyCompletedEventHandler getPublicKeyCompletedEventHandler;
				GetPublicKeyCompletedEventHandler prev = getPublicKeyCompleted;
				do {
					getPublicKeyCompletedEventHandler = prev;
					GetPublicKeyCompletedEventHandler next = (GetPublicKeyCompletedEventHandler)System.Delegate.Combine(getPublicKeyCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.getPublicKeyCompleted, next, getPublicKeyCompletedEventHandler);
				} while ((object)prev != (object)getPublicKeyCompletedEventHandler);
			}
			// Removing from an empty field gives null back from Delegate.Remove. The swap writes
			// null over null and ends immediately.
			remove {
				GetPublicKeyCompletedEventHandler getPublicKeyCompletedEventHandler;
				GetPublicKeyCompletedEventHandler prev = getPublicKeyCompleted;
				do {
					getPublicKeyCompletedEventHandler = prev;
					GetPublicKeyCompletedEventHandler removed = (GetPublicKeyCompletedEventHandler)System.Delegate.Remove(getPublicKeyCompletedEventHandler, value);
					// The swap stores removed only if getPublicKeyCompleted still holds the
					// snapshot. Otherwise the returned value becomes the next snapshot and the
					// removal is redone on it.
					prev = System.Threading.Interlocked.CompareExchange(ref this.getPublicKeyCompleted, removed, getPublicKeyCompletedEventHandler);
				} while ((object)prev != (object)getPublicKeyCompletedEventHandler);
			}
		}

		/// <summary>
		/// BeginSaveShelveSetCompleted stores its handlers in beginSaveShelveSetCompleted, updated
		/// through the same read, build and swap loop.
		/// </summary>
		public event BeginSaveShelveSetCompletedEventHandler BeginSaveShelveSetCompleted {
			// Subscribing from inside a running handler is allowed. The current invocation keeps
			// using the list it started with, and the new handler joins only later calls.
			add {
				BeginSaveShelveSetCompletedEventHandler beginSaveShelveSetCompletedEventHandler;
				BeginSaveShelveSetCompletedEventHandler prev = beginSaveShelveSetCompleted;
				do {
					beginSaveShelveSetCompletedEventHandler = prev;
					BeginSaveShelveSetCompletedEventHandler next = (BeginSaveShelveSetCompletedEventHandler)System.Delegate.Combine(beginSaveShelveSetCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.beginSaveShelveSetCompleted, next, beginSaveShelveSetCompletedEventHandler);
				} while ((object)prev != (object)beginSaveShelveSetCompletedEventHandler);
			}
			// Unsubscribing from inside a running handler likewise affects only later reads of the
			// field, not the list already being invoked.
			remove {
				BeginSaveShelveSetCompletedEventHandler beginSaveShelveSetCompletedEventHandler;
				BeginSaveShelveSetCompletedEventHandler prev = beginSaveShelveSetCompleted;
				do {
					beginSaveShelveSetCompletedEventHandler = prev;
					// When the same handler appears twice, only the later one is dropped: A+B+A
					// minus A leaves A+B.
					BeginSaveShelveSetCompletedEventHandler removed = (BeginSaveShelveSetCompletedEventHandler)System.Delegate.Remove(beginSaveShelveSetCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.beginSaveShelveSetCompleted, removed, beginSaveShelveSetCompletedEventHandler);
				} while ((object)prev != (object)beginSaveShelveSetCompletedEventHandler);
			}
		}
        
		/// <summary>
		/// EndSaveShelveSetCompleted is backed by endSaveShelveSetCompleted and uses the same
		/// lock-free accessors as the other events here.
		/// </summary>
		public event EndSaveShelveSetCompletedEventHandler EndSaveShelveSetCompleted {
			// The loop ends on the first pass whenever no other thread touches the field, which is
			// the usual case.
			add {
				EndSaveShelveSetCompletedEventHandler endSaveShelveSetCompletedEventHandler;
				EndSaveShelveSetCompletedEventHandler prev = endSaveShelveSetCompleted;
				do {
					endSaveShelveSetCompletedEventHandler = prev;
					EndSaveShelveSetCompletedEventHandler next = (EndSaveShelveSetCompletedEventHandler)System.Delegate.Combine(endSaveShelveSetCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.endSaveShelveSetCompleted, next, endSaveShelveSetCompletedEventHandler);
				} while ((object)prev != (object)endSaveShelveSetCompletedEventHandler);
			}
			// Removal publishes a new list or null, so the field never holds a list with a gap in
			// it.
			remove {
				EndSaveShelveSetCompletedEventHandler endSaveShelveSetCompletedEventHandler;
				EndSaveShelveSetCompletedEventHandler prev = endSaveShelveSetCompleted;
				do {
					endSaveShelveSetCompletedEventHandler = prev;
					EndSaveShelveSetCompletedEventHandler removed = (EndSaveShelveSetCompletedEventHandler)System.Delegate.Remove(endSaveShelveSetCompletedEventHandler, value);
					// A changed field makes CompareExchange hand back its current content, and the
					// loop uses that as the starting point for another removal.
					prev = System.Threading.Interlocked.CompareExchange(ref this.endSaveShelveSetCompleted, removed, endSaveShelveSetCompletedEventHandler);
				} while ((object)prev != (object)endSaveShelveSetCompletedEventHandler);
			}
		}

		/// <summary>
		/// DeleteShelveSetCompleted keeps its delegate in deleteShelveSetCompleted and changes it
		/// only with atomic swaps.
		/// </summary>
		public event DeleteShelveSetCompletedEventHandler DeleteShelveSetCompleted {
			// Combine copies the snapshot's handlers into a new delegate, so the cost of each add
			// grows with the number of existing subscribers.
			add {
				DeleteShelveSetCompletedEventHandler deleteShelveSetCompletedEventHandler;
				DeleteShelveSetCompletedEventHandler prev = deleteShelveSetCompleted;
				do {
					deleteShelveSetCompletedEventHandler = prev;
					DeleteShelveSetCompletedEventHandler next = (DeleteShelveSetCompletedEventHandler)System.Delegate.Combine(deleteShelveSetCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.deleteShelveSetCompleted, next, deleteShelveSetCompletedEventHandler);
				} while ((object)prev != (object)deleteShelveSetCompletedEventHandler);
			}
			// Remove also builds a new delegate, or returns the snapshot or null, so removal is
			// never done in place.
			remove {
				DeleteShelveSetCompletedEventHandler deleteShelveSetCompletedEventHandler;
				DeleteShelveSetCompletedEventHandler prev = deleteShelveSetCompleted;
				do {
					deleteShelveSetCompletedEventHandler = prev;
					// If value has been removed by another thread already, this pass finds nothing
					// to take out and leaves the list as stored.
					DeleteShelveSetCompletedEventHandler removed = (DeleteShelveSetCompletedEventHandler)System.Delegate.Remove(deleteShelveSetCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.deleteShelveSetCompleted, removed, deleteShelveSetCompletedEventHandler);
				} while ((object)prev != (object)deleteShelveSetCompletedEventHandler);
			}
		}

		/// <summary>
		/// GetShelveSetListCompleted is backed by getShelveSetListCompleted and follows the same
		/// compare-and-swap pattern.
		/// </summary>
		public event GetShelveSetListCompletedEventHandler GetShelveSetListCompleted {
			// Adding and immediately removing the same handler restores the earlier list contents,
			// provided no other change happens in between.
			add {
				GetShelveSetListCompletedEventHandler getShelveSetListCompletedEventHandler;
				GetShelveSetListCompletedEventHandler prev = getShelveSetListCompleted;
				do {
					getShelveSetListCompletedEventHandler = prev;
					GetShelveSetListCompletedEventHandler next = (GetShelveSetListCompletedEventHandler)System.Delegate.Combine(getShelveSetListCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.getShelveSetListCompleted, next, getShelveSetListCompletedEventHandler);
				} while ((object)prev != (object)getShelveSetListCompletedEventHandler);
			}
			// Unsubscribing repeats until its reduced list is published over the exact list it was
			// computed from.
			remove {
				GetShelveSetListCompletedEventHandler getShelveSetListCompletedEventHandler;
				GetShelveSetListCompletedEventHandler prev = getShelveSetListCompleted;
				do {
					getShelveSetListCompletedEventHandler = prev;
					GetShelveSetListCompletedEventHandler removed = (GetShelveSetListCompletedEventHandler)System.Delegate.Remove(getShelveSetListCompletedEventHandler, value);
					// The comparison is by reference. A rebuilt list with the same handlers still
					// counts as a change and causes a retry.
					prev = System.Threading.Interlocked.CompareExchange(ref this.getShelveSetListCompleted, removed, getShelveSetListCompletedEventHandler);
				} while ((object)prev != (object)getShelveSetListCompletedEventHandler);
			}
		}

		/// <summary>
		/// RenameShelveSetCompleted stores subscribers in renameShelveSetCompleted, with the same
		/// lock-free accessors.
		/// </summary>
		public event RenameShelveSetCompletedEventHandler RenameShelveSetCompleted {
			// Subscribing with a lambda creates a new delegate instance. Removing it later
			// requires the same instance, because a separately written identical lambda may not
			// match.
			add {
				RenameShelveSetCompletedEventHandler renameShelveSetCompletedEventHandler;
				RenameShelveSetCompletedEventHandler prev = renameShelveSetCompleted;
				do {
					renameShelveSetCompletedEventHandler = prev;
					RenameShelveSetCompletedEventHandler next = (RenameShelveSetCompletedEventHandler)System.Delegate.Combine(renameShelveSetCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.renameShelveSetCompleted, next, renameShelveSetCompletedEventHandler);
				} while ((object)prev != (object)renameShelveSetCompletedEventHandler);
			}
			// Removal of a handler that is present exactly once returns the list without it, or
			// null when it was the only handler.
			remove {
				RenameShelveSetCompletedEventHandler renameShelveSetCompletedEventHandler;
				RenameShelveSetCompletedEventHandler prev = renameShelveSetCompleted;
				do {
					renameShelveSetCompletedEventHandler = prev;
					RenameShelveSetCompletedEventHandler removed = (RenameShelveSetCompletedEventHandler)System.Delegate.Remove(renameShelveSetCompletedEventHandler, value);
					// Losing a race here means the returned list is taken as the new snapshot and
					// the removal is computed again.
					prev = System.Threading.Interlocked.CompareExchange(ref this.renameShelveSetCompleted, removed, renameShelveSetCompletedEventHandler);
				} while ((object)prev != (object)renameShelveSetCompletedEventHandler);
			}
		}

		/// <summary>
		/// GetShelveSetDetailsCompleted keeps its handlers in getShelveSetDetailsCompleted and uses
		/// the same subscription loop.
		/// </summary>
		public event GetShelveSetDetailsCompletedEventHandler GetShelveSetDetailsCompleted {
			// Concurrent adds never lose a subscriber, because each loses its swap until it builds
			// on the latest stored list.
			add {
				GetShelveSetDetailsCompletedEventHandler getShelveSetDetailsCompletedEventHandler;
				GetShelveSetDetailsCompletedEventHandler prev = getShelveSetDetailsCompleted;
				do {
					getShelveSetDetailsCompletedEventHandler = prev;
					GetShelveSetDetailsCompletedEventHandler next = (GetShelveSetDetailsCompletedEventHandler)System.Delegate.Combine(getShelveSetDetailsCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.getShelveSetDetailsCompleted, next, getShelveSetDetailsCompletedEventHandler);
				} while ((object)prev != (object)getShelveSetDetailsCompletedEventHandler);
			}
			// Concurrent removes of different handlers both succeed. The second retries on the
			// list the first produced.
			remove {
				GetShelveSetDetailsCompletedEventHandler getShelveSetDetailsCompletedEventHandler;
				GetShelveSetDetailsCompletedEventHandler prev = getShelveSetDetailsCompleted;
				do {
					getShelveSetDetailsCompletedEventHandler = prev;
					GetShelveSetDetailsCompletedEventHandler removed = (GetShelveSetDetailsCompletedEventHandler)System.Delegate.Remove(getShelveSetDetailsCompletedEventHandler, value);
					// Once the swap succeeds, the returned value equals the snapshot and the loop
					// stops.
					prev = System.Threading.Interlocked.CompareExchange(ref this.getShelveSetDetailsCompleted, removed, getShelveSetDetailsCompletedEventHandler);
				} while ((object)prev != (object)getShelveSetDetailsCompletedEventHandler);
			}
		}

		/// <summary>
		/// BeginDownloadShelvedFilesCompleted is backed by beginDownloadShelvedFilesCompleted and
		/// follows the same lock-free scheme.
		/// </summary>
		public event BeginDownloadShelvedFilesCompletedEventHandler BeginDownloadShelvedFilesCompleted {
			// The field starts as null until the first subscription stores a handler.
			add {
				BeginDownloadShelvedFilesCompletedEventHandler beginDownloadShelvedFilesCompletedEventHandler;
				BeginDownloadShelvedFilesCompletedEventHandler prev = beginDownloadShelvedFilesCompleted;
				do {
					beginDownloadShelvedFilesCompletedEventHandler = prev;
					BeginDownloadShelvedFilesCompletedEventHandler next = (BeginDownloadShelvedFilesCompletedEventHandler)System.Delegate.Combine(beginDownloadShelvedFilesCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.beginDownloadShelvedFilesCompleted, next, beginDownloadShelvedFilesCompletedEventHandler);
				} while ((object)prev != (object)beginDownloadShelvedFilesCompletedEventHandler);
			}
			// The removal does not throw for an unknown handler. It leaves the stored list as it
			// was.
			remove {
				BeginDownloadShelvedFilesCompletedEventHandler beginDownloadShelvedFilesCompletedEventHandler;
				BeginDownloadShelvedFilesCompletedEventHandler prev = beginDownloadShelvedFilesCompleted;
				do {
					beginDownloadShelvedFilesCompletedEventHandler = prev;
					BeginDownloadShelvedFilesCompletedEventHandler removed = (BeginDownloadShelvedFilesCompletedEventHandler)System.Delegate.Remove(beginDownloadShelvedFilesCompletedEventHandler, value);
					// The atomic comparison keeps a concurrent subscription from being undone by
					// this removal's write.
					prev = System.Threading.Interlocked.CompareExchange(ref this.beginDownloadShelvedFilesCompleted, removed, beginDownloadShelvedFilesCompletedEventHandler);
				} while ((object)prev != (object)beginDownloadShelvedFilesCompletedEventHandler);
			}
		}

		/// <summary>
		/// GetExternalPropertiesCompleted stores its subscribers in getExternalPropertiesCompleted,
		/// with the same compare-and-swap accessors.
		/// </summary>
		public event GetExternalPropertiesCompletedEventHandler GetExternalPropertiesCompleted {
			// The new handler is placed after all existing ones, so with list A+B, adding C gives
			// A+B+C.
			add {
				GetExternalPropertiesCompletedEventHandler getExternalPropertiesCompletedEventHandler;
				GetExternalPropertiesCompletedEventHandler prev = getExternalPropertiesCompleted;
				do {
					getExternalPropertiesCompletedEventHandler = prev;
					GetExternalPropertiesCompletedEventHandler next = (GetExternalPropertiesCompletedEventHandler)System.Delegate.Combine(getExternalPropertiesCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.getExternalPropertiesCompleted, next, getExternalPropertiesCompletedEventHandler);
				} while ((object)prev != (object)getExternalPropertiesCompletedEventHandler);
			}
			// A handler is removed by matching its target and method against the stored list, not
			// by its position.
			remove {
				GetExternalPropertiesCompletedEventHandler getExternalPropertiesCompletedEventHandler;
				GetExternalPropertiesCompletedEventHandler prev = getExternalPropertiesCompleted;
				do {
					getExternalPropertiesCompletedEventHandler = prev;
					GetExternalPropertiesCompletedEventHandler removed = (GetExternalPropertiesCompletedEventHandler)System.Delegate.Remove(getExternalPropertiesCompletedEventHandler, value);
					// If the field changed since the snapshot, nothing is written on this pass and
					// the loop tries again.
					prev = System.Threading.Interlocked.CompareExchange(ref this.getExternalPropertiesCompleted, removed, getExternalPropertiesCompletedEventHandler);
				} while ((object)prev != (object)getExternalPropertiesCompletedEventHandler);
			}
		}

		/// <summary>
		/// QueryExternalHistoryCompleted keeps its handlers in queryExternalHistoryCompleted and
		/// uses the same lock-free accessors.
		/// </summary>
		public event QueryExternalHistoryCompletedEventHandler QueryExternalHistoryCompleted {
			// Only the final successful swap changes the field. Failed attempts leave no trace.
			add {
				QueryExternalHistoryCompletedEventHandler queryExternalHistoryCompletedEventHandler;
				QueryExternalHistoryCompletedEventHandler prev = queryExternalHistoryCompleted;
				do {
					queryExternalHistoryCompletedEventHandler = prev;
					QueryExternalHistoryCompletedEventHandler next = (QueryExternalHistoryCompletedEventHandler)System.Delegate.Combine(queryExternalHistoryCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.queryExternalHistoryCompleted, next, queryExternalHistoryCompletedEventHandler);
				} while ((object)prev != (object)queryExternalHistoryCompletedEventHandler);
			}
			// Unsubscribing is safe to call from any thread at any time, even while another thread
			// subscribes.
			remove {
				QueryExternalHistoryCompletedEventHandler queryExternalHistoryCompletedEventHandler;
				QueryExternalHistoryCompletedEventHandler prev = queryExternalHistoryCompleted;
				do {
					queryExternalHistoryCompletedEventHandler = prev;
					QueryExternalHistoryCompletedEventHandler removed = (QueryExternalHistoryCompletedEventHandler)System.Delegate.Remove(queryExternalHistoryCompletedEventHandler, value);
					// Comparing against the snapshot makes sure this removal is applied to the
					// list it was actually computed from.
					prev = System.Threading.Interlocked.CompareExchange(ref this.queryExternalHistoryCompleted, removed, queryExternalHistoryCompletedEventHandler);
				} while ((object)prev != (object)queryExternalHistoryCompletedEventHandler);
			}
		}
        
		/// <summary>
		/// BeginDownloadExternalFilesCompleted is backed by beginDownloadExternalFilesCompleted and
		/// follows the same pattern.
		/// </summary>
		public event BeginDownloadExternalFilesCompletedEventHandler BeginDownloadExternalFilesCompleted {
			// Because the read, build and swap are repeated as a whole, no intermediate delegate
			// is ever stored in the field.
			add {
				BeginDownloadExternalFilesCompletedEventHandler beginDownloadExternalFilesCompletedEventHandler;
				BeginDownloadExternalFilesCompletedEventHandler prev = beginDownloadExternalFilesCompleted;
				do {
					beginDownloadExternalFilesCompletedEventHandler = prev;
					BeginDownloadExternalFilesCompletedEventHandler next = (BeginDownloadExternalFilesCompletedEventHandler)System.Delegate.Combine(beginDownloadExternalFilesCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.beginDownloadExternalFilesCompleted, next, beginDownloadExternalFilesCompletedEventHandler);
				} while ((object)prev != (object)beginDownloadExternalFilesCompletedEventHandler);
			}
			// Removing every handler one by one brings the field back to null.
			remove {
				BeginDownloadExternalFilesCompletedEventHandler beginDownloadExternalFilesCompletedEventHandler;
				BeginDownloadExternalFilesCompletedEventHandler prev = beginDownloadExternalFilesCompleted;
				do {
					beginDownloadExternalFilesCompletedEventHandler = prev;
					BeginDownloadExternalFilesCompletedEventHandler removed = (BeginDownloadExternalFilesCompletedEventHandler)System.Delegate.Remove(beginDownloadExternalFilesCompletedEventHandler, value);
					// The swap and its check form one indivisible step, so no other write can fall
					// between them.
					prev = System.Threading.Interlocked.CompareExchange(ref this.beginDownloadExternalFilesCompleted, removed, beginDownloadExternalFilesCompletedEventHandler);
				} while ((object)prev != (object)beginDownloadExternalFilesCompletedEventHandler);
			}
		}

		/// <summary>
		/// GetIntegrationsCompleted stores its delegate in getIntegrationsCompleted, changed only
		/// through the compare-and-swap loop below.
		/// </summary>
		public event GetIntegrationsCompletedEventHandler GetIntegrationsCompleted {
			// A subscription is visible to readers of the field only after its swap succeeds.
			add {
				GetIntegrationsCompletedEventHandler getIntegrationsCompletedEventHandler;
				GetIntegrationsCompletedEventHandler prev = getIntegrationsCompleted;
				do {
					getIntegrationsCompletedEventHandler = prev;
					GetIntegrationsCompletedEventHandler next = (GetIntegrationsCompletedEventHandler)System.Delegate.Combine(getIntegrationsCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.getIntegrationsCompleted, next, getIntegrationsCompletedEventHandler);
				} while ((object)prev != (object)getIntegrationsCompletedEventHandler);
			}
			// The removal retries on contention, as the add does, so the final list reflects every
			// concurrent change.
			remove {
				GetIntegrationsCompletedEventHandler getIntegrationsCompletedEventHandler;
				GetIntegrationsCompletedEventHandler prev = getIntegrationsCompleted;
				do {
					getIntegrationsCompletedEventHandler = prev;
					GetIntegrationsCompletedEventHandler removed = (GetIntegrationsCompletedEventHandler)System.Delegate.Remove(getIntegrationsCompletedEventHandler, value);
					// A failed comparison returns the latest list, which becomes the new base for
					// the removal.
					prev = System.Threading.Interlocked.CompareExchange(ref this.getIntegrationsCompleted, removed, getIntegrationsCompletedEventHandler);
				} while ((object)prev != (object)getIntegrationsCompletedEventHandler);
			}
		}

		/// <summary>
		/// SaveMergeMarkerCompleted keeps its subscribers in saveMergeMarkerCompleted and uses the
		/// same lock-free accessors.
		/// </summary>
		public event SaveMergeMarkerCompletedEventHandler SaveMergeMarkerCompleted {
			// Adding a multicast delegate appends all of its handlers in their own order: A plus
			// B+C gives A+B+C.
			add {
				SaveMergeMarkerCompletedEventHandler saveMergeMarkerCompletedEventHandler;
				SaveMergeMarkerCompletedEventHandler prev = saveMergeMarkerCompleted;
				do {
					saveMergeMarkerCompletedEventHandler = prev;
					SaveMergeMarkerCompletedEventHandler next = (SaveMergeMarkerCompletedEventHandler)System.Delegate.Combine(saveMergeMarkerCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.saveMergeMarkerCompleted, next, saveMergeMarkerCompletedEventHandler);
				} while ((object)prev != (object)saveMergeMarkerCompletedEventHandler);
			}
			// Removing a multicast delegate succeeds only when its handlers appear together and in
			// the same order in the stored list.
			remove {
				SaveMergeMarkerCompletedEventHandler saveMergeMarkerCompletedEventHandler;
				SaveMergeMarkerCompletedEventHandler prev = saveMergeMarkerCompleted;
				do {
					saveMergeMarkerCompletedEventHandler = prev;
					SaveMergeMarkerCompletedEventHandler removed = (SaveMergeMarkerCompletedEventHandler)System.Delegate.Remove(saveMergeMarkerCompletedEventHandler, value);
					// Another thread's write to this field between the read and the swap causes
					// one more pass, not a lost update.
					prev = System.Threading.Interlocked.CompareExchange(ref this.saveMergeMarkerCompleted, removed, saveMergeMarkerCompletedEventHandler);
				} while ((object)prev != (object)saveMergeMarkerCompletedEventHandler);
			}
		}

		/// <summary>
		/// FindInFilesByFolderCompleted is backed by findInFilesByFolderCompleted and follows the
		/// same compare-and-swap scheme.
		/// </summary>
		public event FindInFilesByFolderCompletedEventHandler FindInFilesByFolderCompleted {
			// The add accessor leaves other subscribers untouched and only appends value to the
			// current list.
			add {
				FindInFilesByFolderCompletedEventHandler findInFilesByFolderCompletedEventHandler;
				FindInFilesByFolderCompletedEventHandler prev = findInFilesByFolderCompleted;
				do {
					findInFilesByFolderCompletedEventHandler = prev;
					FindInFilesByFolderCompletedEventHandler next = (FindInFilesByFolderCompletedEventHandler)System.Delegate.Combine(findInFilesByFolderCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.findInFilesByFolderCompleted, next, findInFilesByFolderCompletedEventHandler);
				} while ((object)prev != (object)findInFilesByFolderCompletedEventHandler);
			}
			// Removal affects only the handlers matching value. All other subscribers remain in
			// their original order.
			remove {
				FindInFilesByFolderCompletedEventHandler findInFilesByFolderCompletedEventHandler;
				FindInFilesByFolderCompletedEventHandler prev = findInFilesByFolderCompleted;
				do {
					findInFilesByFolderCompletedEventHandler = prev;
					FindInFilesByFolderCompletedEventHandler removed = (FindInFilesByFolderCompletedEventHandler)System.Delegate.Remove(findInFilesByFolderCompletedEventHandler, value);
					// Success ends the loop after one pass. Failure repeats the removal on the
					// list another thread stored.
					prev = System.Threading.Interlocked.CompareExchange(ref this.findInFilesByFolderCompleted, removed, findInFilesByFolderCompletedEventHandler);
				} while ((object)prev != (object)findInFilesByFolderCompletedEventHandler);
			}
		}

		/// <summary>
		/// FindInFilesByFileListCompleted keeps its handlers in findInFilesByFileListCompleted and
		/// uses the same lock-free add and remove loops.
		/// </summary>
		public event FindInFilesByFileListCompletedEventHandler FindInFilesByFileListCompleted {
			// Many threads can subscribe at once. Each eventually publishes its handler on top of
			// all earlier successful changes.
			add {
				FindInFilesByFileListCompletedEventHandler findInFilesByFileListCompletedEventHandler;
				FindInFilesByFileListCompletedEventHandler prev = findInFilesByFileListCompleted;
				do {
					findInFilesByFileListCompletedEventHandler = prev;
					FindInFilesByFileListCompletedEventHandler next = (FindInFilesByFileListCompletedEventHandler)System.Delegate.Combine(findInFilesByFileListCompletedEventHandler, value);
					prev = System.Threading.Interlocked.CompareExchange(ref this.findInFilesByFileListCompleted, next, findInFilesByFileListCompletedEventHandler);
				} while ((object)prev != (object)findInFilesByFileListCompletedEventHandler);
			}
			// The remove accessor never leaves a partly updated list. The field holds either the
			// old list or the new one.
			remove {
				FindInFilesByFileListCompletedEventHandler findInFilesByFileListCompletedEventHandler;
				FindInFilesByFileListCompletedEventHandler prev = findInFilesByFileListCompleted;
				do {
					findInFilesByFileListCompletedEventHandler = prev;
					FindInFilesByFileListCompletedEventHandler removed = (FindInFilesByFileListCompletedEventHandler)System.Delegate.Remove(findInFilesByFileListCompletedEventHandler, value);
					// The value returned by CompareExchange is the field's content at swap time,
					// and the loop continues until that equals the snapshot used.
					prev = System.Threading.Interlocked.CompareExchange(ref this.findInFilesByFileListCompleted, removed, findInFilesByFileListCompletedEventHandler);
				} while ((object)prev != (object)findInFilesByFileListCompletedEventHandler);
			}
		}
	}

}
