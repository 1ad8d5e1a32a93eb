/*
 * Extends the VaultAdminService SOAP client with 27 public completion events, each kept in its own
 * delegate field and given hand-written add and remove accessors. Every accessor follows the same
 * lock-free steps: read the field into a local, build a new delegate with Delegate.Combine or
 * Delegate.Remove, and publish it with Interlocked.CompareExchange, retrying when another thread
 * changed the field in between. Delegates are immutable, so a subscriber list is never edited in
 * place; each change swaps the whole field to a new instance. Only the two accessors of the same
 * event share a field, so events never contend with one another.
 */
namespace VaultClientNetLib.AdminService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    public partial class VaultAdminService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Subscribers are kept in the single delegate field getGroupDetailsCompleted; += runs the
        /// add accessor and -= runs remove, and both rewrite that field only through the
        /// compare-and-swap loop below, never by plain assignment.
        /// </summary>
        public event GetGroupDetailsCompletedEventHandler GetGroupDetailsCompleted {
            // Appends value without taking a lock. Worked case from empty: the field is null,
            // Delegate.Combine(null, h) returns h itself, CompareExchange finds null still in
            // place, stores h and returns null, which equals the snapshot, so the loop ends after
            // one pass.
            add {
                // Reads the field once before the loop; later passes reuse the value
                // CompareExchange returned instead of reading the field again.
                GetGroupDetailsCompletedEventHandler GetGroupDetailsCompleted2 = this.getGroupDetailsCompleted;
                // Holds the snapshot for the current attempt, which is also the comparand: the new
                // list is stored only if the field still refers to this exact delegate.
                GetGroupDetailsCompletedEventHandler GetGroupDetailsCompleted3;
                // A do-while, so one attempt is always made even when no other thread is involved.
                do {
                    GetGroupDetailsCompleted3 = GetGroupDetailsCompleted2;
                    // Combine returns System.Delegate, hence the cast back to the handler type.
                    // value goes after the existing entries, so [a] plus b becomes [a, b]; adding
                    // a handler that is already present gives [a, a], with the handler appearing
                    // twice.
                    GetGroupDetailsCompletedEventHandler GetGroupDetailsCompleted4 = ((GetGroupDetailsCompletedEventHandler)(System.Delegate.Combine(GetGroupDetailsCompleted3, value)));
                    // Passed by ref so CompareExchange can write the field itself. It stores the
                    // candidate only if the field still holds the snapshot, and it returns
                    // whatever the field held beforehand; if another thread swapped in a different
                    // list meanwhile, that list becomes the next snapshot and value is combined
                    // onto it afresh.
                    GetGroupDetailsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getGroupDetailsCompleted, GetGroupDetailsCompleted4, GetGroupDetailsCompleted3);
                }
                while ((GetGroupDetailsCompleted2 != GetGroupDetailsCompleted3));
            }
            // Mirror of add using Delegate.Remove under the same retry rule, so a concurrent +=
            // and -= on this event both take effect: whichever exchange comes second sees a
            // changed field, fails, and reapplies its change to the newer list.
            remove {
                GetGroupDetailsCompletedEventHandler GetGroupDetailsCompleted2 = this.getGroupDetailsCompleted;
                GetGroupDetailsCompletedEventHandler GetGroupDetailsCompleted3;
                do {
                    GetGroupDetailsCompleted3 = GetGroupDetailsCompleted2;
                    // Delegate.Remove drops the last occurrence of value, so [a, b, a] minus a
                    // gives [a, b]. If value is null or not in the list, the source comes back
                    // unchanged. Removing the only handler gives null and leaves the field empty
                    // again.
                    GetGroupDetailsCompletedEventHandler GetGroupDetailsCompleted4 = ((GetGroupDetailsCompletedEventHandler)(System.Delegate.Remove(GetGroupDetailsCompleted3, value)));
                    GetGroupDetailsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getGroupDetailsCompleted, GetGroupDetailsCompleted4, GetGroupDetailsCompleted3);
                }
                while ((GetGroupDetailsCompleted2 != GetGroupDetailsCompleted3));
            }
        }
        
        /// <summary>
        /// Same add and remove pattern, bound to the field listGroupsForRepositoryCompleted; no
        /// accessor of another event touches that field.
        /// </summary>
        public event ListGroupsForRepositoryCompletedEventHandler ListGroupsForRepositoryCompleted {
            add {
                ListGroupsForRepositoryCompletedEventHandler ListGroupsForRepositoryCompleted2 = this.listGroupsForRepositoryCompleted;
                ListGroupsForRepositoryCompletedEventHandler ListGroupsForRepositoryCompleted3;
                do {
                    ListGroupsForRepositoryCompleted3 = ListGroupsForRepositoryCompleted2;
                    // Race trace: threads A and B both read null, and B stores hB first. A builds
                    // hA, but its exchange finds hB instead of null, so nothing is written and hB
                    // is returned. A's next pass combines hB with hA into [hB, hA] and succeeds.
                    ListGroupsForRepositoryCompletedEventHandler ListGroupsForRepositoryCompleted4 = ((ListGroupsForRepositoryCompletedEventHandler)(System.Delegate.Combine(ListGroupsForRepositoryCompleted3, value)));
                    ListGroupsForRepositoryCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.listGroupsForRepositoryCompleted, ListGroupsForRepositoryCompleted4, ListGroupsForRepositoryCompleted3);
                }
                while ((ListGroupsForRepositoryCompleted2 != ListGroupsForRepositoryCompleted3));
            }
            remove {
                ListGroupsForRepositoryCompletedEventHandler ListGroupsForRepositoryCompleted2 = this.listGroupsForRepositoryCompleted;
                ListGroupsForRepositoryCompletedEventHandler ListGroupsForRepositoryCompleted3;
                do {
                    ListGroupsForRepositoryCompleted3 = ListGroupsForRepositoryCompleted2;
                    // Remove compares delegates by target and method. Code that subscribed with a
                    // method group can therefore unsubscribe with the same method group, even
                    // though each conversion creates a new delegate object.
                    ListGroupsForRepositoryCompletedEventHandler ListGroupsForRepositoryCompleted4 = ((ListGroupsForRepositoryCompletedEventHandler)(System.Delegate.Remove(ListGroupsForRepositoryCompleted3, value)));
                    ListGroupsForRepositoryCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.listGroupsForRepositoryCompleted, ListGroupsForRepositoryCompleted4, ListGroupsForRepositoryCompleted3);
                }
                while ((ListGroupsForRepositoryCompleted2 != ListGroupsForRepositoryCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by listGroupsCompleted. Each change publishes a whole new delegate, so code that
        /// already read the field keeps the list it read; a later += or -= never alters that older
        /// instance.
        /// </summary>
        public event ListGroupsCompletedEventHandler ListGroupsCompleted {
            add {
                ListGroupsCompletedEventHandler ListGroupsCompleted2 = this.listGroupsCompleted;
                ListGroupsCompletedEventHandler ListGroupsCompleted3;
                // Each pass works on local values only, and nothing reaches the field until the
                // exchange succeeds, so an abandoned pass leaves no trace.
                do {
                    ListGroupsCompleted3 = ListGroupsCompleted2;
                    ListGroupsCompletedEventHandler ListGroupsCompleted4 = ((ListGroupsCompletedEventHandler)(System.Delegate.Combine(ListGroupsCompleted3, value)));
                    ListGroupsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.listGroupsCompleted, ListGroupsCompleted4, ListGroupsCompleted3);
                }
                while ((ListGroupsCompleted2 != ListGroupsCompleted3));
            }
            remove {
                ListGroupsCompletedEventHandler ListGroupsCompleted2 = this.listGroupsCompleted;
                ListGroupsCompletedEventHandler ListGroupsCompleted3;
                do {
                    ListGroupsCompleted3 = ListGroupsCompleted2;
                    // Two separately written lambdas compile to different methods, so removing one
                    // never removes the other. A lambda handler can be taken off only through a
                    // delegate equal to the one that was added.
                    ListGroupsCompletedEventHandler ListGroupsCompleted4 = ((ListGroupsCompletedEventHandler)(System.Delegate.Remove(ListGroupsCompleted3, value)));
                    ListGroupsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.listGroupsCompleted, ListGroupsCompleted4, ListGroupsCompleted3);
                }
                while ((ListGroupsCompleted2 != ListGroupsCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by setRepositoryOptionsCompleted. Neither accessor takes a lock, so a subscriber
        /// never blocks; under heavy contention a thread instead goes round its loop several times.
        /// </summary>
        public event SetRepositoryOptionsCompletedEventHandler SetRepositoryOptionsCompleted {
            add {
                SetRepositoryOptionsCompletedEventHandler SetRepositoryOptionsCompleted2 = this.setRepositoryOptionsCompleted;
                SetRepositoryOptionsCompletedEventHandler SetRepositoryOptionsCompleted3;
                do {
                    SetRepositoryOptionsCompleted3 = SetRepositoryOptionsCompleted2;
                    // Adding null has no effect: Combine(existing, null) returns existing, the
                    // exchange writes back the same reference, and the loop ends with the list
                    // unchanged.
                    SetRepositoryOptionsCompletedEventHandler SetRepositoryOptionsCompleted4 = ((SetRepositoryOptionsCompletedEventHandler)(System.Delegate.Combine(SetRepositoryOptionsCompleted3, value)));
                    SetRepositoryOptionsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.setRepositoryOptionsCompleted, SetRepositoryOptionsCompleted4, SetRepositoryOptionsCompleted3);
                }
                while ((SetRepositoryOptionsCompleted2 != SetRepositoryOptionsCompleted3));
            }
            remove {
                SetRepositoryOptionsCompletedEventHandler SetRepositoryOptionsCompleted2 = this.setRepositoryOptionsCompleted;
                SetRepositoryOptionsCompletedEventHandler SetRepositoryOptionsCompleted3;
                do {
                    SetRepositoryOptionsCompleted3 = SetRepositoryOptionsCompleted2;
                    // A multicast value is removed only as a contiguous run: removing [b, c] from
                    // [a, b, c] leaves [a], but removing [a, c] matches no run and leaves all
                    // three.
                    SetRepositoryOptionsCompletedEventHandler SetRepositoryOptionsCompleted4 = ((SetRepositoryOptionsCompletedEventHandler)(System.Delegate.Remove(SetRepositoryOptionsCompleted3, value)));
                    SetRepositoryOptionsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.setRepositoryOptionsCompleted, SetRepositoryOptionsCompleted4, SetRepositoryOptionsCompleted3);
                }
                while ((SetRepositoryOptionsCompleted2 != SetRepositoryOptionsCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by setServerEmailOptionsCompleted and built exactly like the other events.
        /// </summary>
        public event SetServerEmailOptionsCompletedEventHandler SetServerEmailOptionsCompleted {
            add {
                // The numbered locals have fixed roles: the one ending in 2 carries the value last
                // seen in the field, the one ending in 3 is the snapshot this pass compares
                // against, and the one ending in 4 is the candidate built from it.
                SetServerEmailOptionsCompletedEventHandler SetServerEmailOptionsCompleted2 = this.setServerEmailOptionsCompleted;
                SetServerEmailOptionsCompletedEventHandler SetServerEmailOptionsCompleted3;
                do {
                    SetServerEmailOptionsCompleted3 = SetServerEmailOptionsCompleted2;
                    SetServerEmailOptionsCompletedEventHandler SetServerEmailOptionsCompleted4 = ((SetServerEmailOptionsCompletedEventHandler)(System.Delegate.Combine(SetServerEmailOptionsCompleted3, value)));
                    // Worked case with two handlers present: the snapshot is [a, b] and the
                    // candidate is [a, b, c]. If the field still holds [a, b], the candidate is
                    // stored and [a, b] is returned, which ends the loop.
                    SetServerEmailOptionsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.setServerEmailOptionsCompleted, SetServerEmailOptionsCompleted4, SetServerEmailOptionsCompleted3);
                }
                while ((SetServerEmailOptionsCompleted2 != SetServerEmailOptionsCompleted3));
            }
            remove {
                SetServerEmailOptionsCompletedEventHandler SetServerEmailOptionsCompleted2 = this.setServerEmailOptionsCompleted;
                SetServerEmailOptionsCompletedEventHandler SetServerEmailOptionsCompleted3;
                do {
                    SetServerEmailOptionsCompleted3 = SetServerEmailOptionsCompleted2;
                    // A handler added twice loses one copy per call: [a, a] becomes [a] after one
                    // -= and null after a second.
                    SetServerEmailOptionsCompletedEventHandler SetServerEmailOptionsCompleted4 = ((SetServerEmailOptionsCompletedEventHandler)(System.Delegate.Remove(SetServerEmailOptionsCompleted3, value)));
                    SetServerEmailOptionsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.setServerEmailOptionsCompleted, SetServerEmailOptionsCompleted4, SetServerEmailOptionsCompleted3);
                }
                while ((SetServerEmailOptionsCompleted2 != SetServerEmailOptionsCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by listServerEmailOptionsCompleted. The loop condition compares what
        /// CompareExchange returned with the snapshot, and a difference sends the pass round again
        /// with the returned value.
        /// </summary>
        public event ListServerEmailOptionsCompletedEventHandler ListServerEmailOptionsCompleted {
            add {
                ListServerEmailOptionsCompletedEventHandler ListServerEmailOptionsCompleted2 = this.listServerEmailOptionsCompleted;
                ListServerEmailOptionsCompletedEventHandler ListServerEmailOptionsCompleted3;
                do {
                    ListServerEmailOptionsCompleted3 = ListServerEmailOptionsCompleted2;
                    // Combine does not touch the snapshot. Any holder of the old list still sees
                    // it unchanged, while the candidate exists only in this local until the
                    // exchange.
                    ListServerEmailOptionsCompletedEventHandler ListServerEmailOptionsCompleted4 = ((ListServerEmailOptionsCompletedEventHandler)(System.Delegate.Combine(ListServerEmailOptionsCompleted3, value)));
                    ListServerEmailOptionsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.listServerEmailOptionsCompleted, ListServerEmailOptionsCompleted4, ListServerEmailOptionsCompleted3);
                }
                while ((ListServerEmailOptionsCompleted2 != ListServerEmailOptionsCompleted3));
            }
            remove {
                ListServerEmailOptionsCompletedEventHandler ListServerEmailOptionsCompleted2 = this.listServerEmailOptionsCompleted;
                ListServerEmailOptionsCompletedEventHandler ListServerEmailOptionsCompleted3;
                do {
                    ListServerEmailOptionsCompleted3 = ListServerEmailOptionsCompleted2;
                    // The outcome of a remove racing an add of the same handler depends on order.
                    // If the add lands first, the remove's exchange fails, reloads the list now
                    // holding the handler, and takes it out. If the remove lands first, it finds
                    // nothing, and the later add leaves the handler subscribed.
                    ListServerEmailOptionsCompletedEventHandler ListServerEmailOptionsCompleted4 = ((ListServerEmailOptionsCompletedEventHandler)(System.Delegate.Remove(ListServerEmailOptionsCompleted3, value)));
                    ListServerEmailOptionsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.listServerEmailOptionsCompleted, ListServerEmailOptionsCompleted4, ListServerEmailOptionsCompleted3);
                }
                while ((ListServerEmailOptionsCompleted2 != ListServerEmailOptionsCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by setServerOptionsCompleted. The field is null until the first subscription and
        /// returns to null when the last handler is removed, so null means no subscribers.
        /// </summary>
        public event SetServerOptionsCompletedEventHandler SetServerOptionsCompleted {
            add {
                SetServerOptionsCompletedEventHandler SetServerOptionsCompleted2 = this.setServerOptionsCompleted;
                SetServerOptionsCompletedEventHandler SetServerOptionsCompleted3;
                do {
                    SetServerOptionsCompleted3 = SetServerOptionsCompleted2;
                    // When both sides are multicast, Combine flattens them into one invocation
                    // list rather than nesting them: [a, b] plus [c, d] gives [a, b, c, d].
                    SetServerOptionsCompletedEventHandler SetServerOptionsCompleted4 = ((SetServerOptionsCompletedEventHandler)(System.Delegate.Combine(SetServerOptionsCompleted3, value)));
                    SetServerOptionsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.setServerOptionsCompleted, SetServerOptionsCompleted4, SetServerOptionsCompleted3);
                }
                while ((SetServerOptionsCompleted2 != SetServerOptionsCompleted3));
            }
            remove {
                SetServerOptionsCompletedEventHandler SetServerOptionsCompleted2 = this.setServerOptionsCompleted;
                SetServerOptionsCompletedEventHandler SetServerOptionsCompleted3;
                do {
                    SetServerOptionsCompleted3 = SetServerOptionsCompleted2;
                    // Mirrors the cast on the add side: Remove's System.Delegate result is
                    // converted back to this handler type, and a null result stays null when the
                    // list empties.
                    SetServerOptionsCompletedEventHandler SetServerOptionsCompleted4 = ((SetServerOptionsCompletedEventHandler)(System.Delegate.Remove(SetServerOptionsCompleted3, value)));
                    SetServerOptionsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.setServerOptionsCompleted, SetServerOptionsCompleted4, SetServerOptionsCompleted3);
                }
                while ((SetServerOptionsCompleted2 != SetServerOptionsCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by listServerOptionsCompleted. Apart from the handler type and the field, both
        /// accessors match those of every other event, so a change to the pattern must be repeated
        /// for each event.
        /// </summary>
        public event ListServerOptionsCompletedEventHandler ListServerOptionsCompleted {
            add {
                ListServerOptionsCompletedEventHandler ListServerOptionsCompleted2 = this.listServerOptionsCompleted;
                ListServerOptionsCompletedEventHandler ListServerOptionsCompleted3;
                do {
                    ListServerOptionsCompleted3 = ListServerOptionsCompleted2;
                    // With three threads adding at once, each failed exchange hands back the newer
                    // list. When all three finish, the field holds every handler once, in the
                    // order their exchanges succeeded.
                    ListServerOptionsCompletedEventHandler ListServerOptionsCompleted4 = ((ListServerOptionsCompletedEventHandler)(System.Delegate.Combine(ListServerOptionsCompleted3, value)));
                    ListServerOptionsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.listServerOptionsCompleted, ListServerOptionsCompleted4, ListServerOptionsCompleted3);
                }
                while ((ListServerOptionsCompleted2 != ListServerOptionsCompleted3));
            }
            remove {
                ListServerOptionsCompletedEventHandler ListServerOptionsCompleted2 = this.listServerOptionsCompleted;
                ListServerOptionsCompletedEventHandler ListServerOptionsCompleted3;
                do {
                    ListServerOptionsCompleted3 = ListServerOptionsCompleted2;
                    // Remove builds a new delegate only when it takes something out, and a
                    // successful exchange is the only way the field changes here.
                    ListServerOptionsCompletedEventHandler ListServerOptionsCompleted4 = ((ListServerOptionsCompletedEventHandler)(System.Delegate.Remove(ListServerOptionsCompleted3, value)));
                    ListServerOptionsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.listServerOptionsCompleted, ListServerOptionsCompleted4, ListServerOptionsCompleted3);
                }
                while ((ListServerOptionsCompleted2 != ListServerOptionsCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by listBackupsCompleted. The accessors replace the reference in one atomic
        /// exchange, so a reader of the field sees either the old complete list or the new one.
        /// </summary>
        public event ListBackupsCompletedEventHandler ListBackupsCompleted {
            add {
                ListBackupsCompletedEventHandler ListBackupsCompleted2 = this.listBackupsCompleted;
                ListBackupsCompletedEventHandler ListBackupsCompleted3;
                do {
                    ListBackupsCompleted3 = ListBackupsCompleted2;
                    // Worked case after a lost race: the first pass built [x, v] from snapshot
                    // [x]. Another thread meanwhile stored [x, y], so the exchange fails, and the
                    // next pass builds [x, y, v] from the returned list.
                    ListBackupsCompletedEventHandler ListBackupsCompleted4 = ((ListBackupsCompletedEventHandler)(System.Delegate.Combine(ListBackupsCompleted3, value)));
                    ListBackupsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.listBackupsCompleted, ListBackupsCompleted4, ListBackupsCompleted3);
                }
                while ((ListBackupsCompleted2 != ListBackupsCompleted3));
            }
            remove {
                ListBackupsCompletedEventHandler ListBackupsCompleted2 = this.listBackupsCompleted;
                ListBackupsCompletedEventHandler ListBackupsCompleted3;
                do {
                    ListBackupsCompleted3 = ListBackupsCompleted2;
                    // Removing from an empty event does nothing: Remove(null, value) returns null,
                    // the exchange writes null over null, and the loop ends at once.
                    ListBackupsCompletedEventHandler ListBackupsCompleted4 = ((ListBackupsCompletedEventHandler)(System.Delegate.Remove(ListBackupsCompleted3, value)));
                    ListBackupsCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.listBackupsCompleted, ListBackupsCompleted4, ListBackupsCompleted3);
                }
                while ((ListBackupsCompleted2 != ListBackupsCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by createBackupCompleted. Neither accessor reports a missing or null handler;
        /// both simply finish with the list unchanged.
        /// </summary>
        public event CreateBackupCompletedEventHandler CreateBackupCompleted {
            add {
                CreateBackupCompletedEventHandler CreateBackupCompleted2 = this.createBackupCompleted;
                CreateBackupCompletedEventHandler CreateBackupCompleted3;
                do {
                    CreateBackupCompleted3 = CreateBackupCompleted2;
                    // Each pass with a non-null value allocates a new delegate, and a pass that
                    // loses the race discards its candidate. Contention therefore costs extra
                    // allocations but never loses a handler.
                    CreateBackupCompletedEventHandler CreateBackupCompleted4 = ((CreateBackupCompletedEventHandler)(System.Delegate.Combine(CreateBackupCompleted3, value)));
                    CreateBackupCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.createBackupCompleted, CreateBackupCompleted4, CreateBackupCompleted3);
                }
                while ((CreateBackupCompleted2 != CreateBackupCompleted3));
            }
            remove {
                CreateBackupCompletedEventHandler CreateBackupCompleted2 = this.createBackupCompleted;
                CreateBackupCompletedEventHandler CreateBackupCompleted3;
                do {
                    CreateBackupCompleted3 = CreateBackupCompleted2;
                    // Order survives removal: removing b from [a, b, c] gives [a, c], with a still
                    // ahead of c.
                    CreateBackupCompletedEventHandler CreateBackupCompleted4 = ((CreateBackupCompletedEventHandler)(System.Delegate.Remove(CreateBackupCompleted3, value)));
                    CreateBackupCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.createBackupCompleted, CreateBackupCompleted4, CreateBackupCompleted3);
                }
                while ((CreateBackupCompleted2 != CreateBackupCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by deleteBackupCompleted. Subscribing and unsubscribing may overlap across
        /// threads, because the field is only replaced atomically and a conflict is retried.
        /// </summary>
        public event DeleteBackupCompletedEventHandler DeleteBackupCompleted {
            add {
                DeleteBackupCompletedEventHandler DeleteBackupCompleted2 = this.deleteBackupCompleted;
                DeleteBackupCompletedEventHandler DeleteBackupCompleted3;
                do {
                    DeleteBackupCompleted3 = DeleteBackupCompleted2;
                    // Worked case: the snapshot is h and value is h. Combine gives [h, h], so
                    // after the exchange the field holds the handler twice.
                    DeleteBackupCompletedEventHandler DeleteBackupCompleted4 = ((DeleteBackupCompletedEventHandler)(System.Delegate.Combine(DeleteBackupCompleted3, value)));
                    DeleteBackupCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.deleteBackupCompleted, DeleteBackupCompleted4, DeleteBackupCompleted3);
                }
                while ((DeleteBackupCompleted2 != DeleteBackupCompleted3));
            }
            remove {
                DeleteBackupCompletedEventHandler DeleteBackupCompleted2 = this.deleteBackupCompleted;
                DeleteBackupCompletedEventHandler DeleteBackupCompleted3;
                do {
                    DeleteBackupCompleted3 = DeleteBackupCompleted2;
                    // When there is nothing to take out, Remove returns the snapshot itself, so
                    // the candidate and the snapshot are the same reference and the exchange
                    // writes back what was already there.
                    DeleteBackupCompletedEventHandler DeleteBackupCompleted4 = ((DeleteBackupCompletedEventHandler)(System.Delegate.Remove(DeleteBackupCompleted3, value)));
                    DeleteBackupCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.deleteBackupCompleted, DeleteBackupCompleted4, DeleteBackupCompleted3);
                }
                while ((DeleteBackupCompleted2 != DeleteBackupCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by getRSAKeyCompleted. The accessor signature types value as this handler, so
        /// Combine and Remove always receive delegates of one type or null.
        /// </summary>
        public event GetRSAKeyCompletedEventHandler GetRSAKeyCompleted {
            add {
                GetRSAKeyCompletedEventHandler GetRSAKeyCompleted2 = this.getRSAKeyCompleted;
                GetRSAKeyCompletedEventHandler GetRSAKeyCompleted3;
                do {
                    GetRSAKeyCompleted3 = GetRSAKeyCompleted2;
                    // The snapshot, not a fresh read, is passed as the comparand, which is what
                    // lets the exchange detect a change made after the snapshot was taken.
                    GetRSAKeyCompletedEventHandler GetRSAKeyCompleted4 = ((GetRSAKeyCompletedEventHandler)(System.Delegate.Combine(GetRSAKeyCompleted3, value)));
                    GetRSAKeyCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getRSAKeyCompleted, GetRSAKeyCompleted4, GetRSAKeyCompleted3);
                }
                while ((GetRSAKeyCompleted2 != GetRSAKeyCompleted3));
            }
            remove {
                GetRSAKeyCompletedEventHandler GetRSAKeyCompleted2 = this.getRSAKeyCompleted;
                GetRSAKeyCompletedEventHandler GetRSAKeyCompleted3;
                do {
                    GetRSAKeyCompleted3 = GetRSAKeyCompleted2;
                    // Trace of two threads removing different handlers from [a, b]: one stores
                    // [b]. The other built [a], but its exchange expected [a, b], so it fails,
                    // gets [b] back, removes b, and stores null.
                    GetRSAKeyCompletedEventHandler GetRSAKeyCompleted4 = ((GetRSAKeyCompletedEventHandler)(System.Delegate.Remove(GetRSAKeyCompleted3, value)));
                    GetRSAKeyCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getRSAKeyCompleted, GetRSAKeyCompleted4, GetRSAKeyCompleted3);
                }
                while ((GetRSAKeyCompleted2 != GetRSAKeyCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by restoreCompleted. The loop has no retry limit and no back-off; it keeps going
        /// until an exchange goes through.
        /// </summary>
        public event RestoreCompletedEventHandler RestoreCompleted {
            add {
                RestoreCompletedEventHandler RestoreCompleted2 = this.restoreCompleted;
                RestoreCompletedEventHandler RestoreCompleted3;
                do {
                    RestoreCompleted3 = RestoreCompleted2;
                    // The candidate depends only on the snapshot and value. A retry is needed only
                    // because the snapshot went stale, not because building the candidate failed.
                    RestoreCompletedEventHandler RestoreCompleted4 = ((RestoreCompletedEventHandler)(System.Delegate.Combine(RestoreCompleted3, value)));
                    RestoreCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.restoreCompleted, RestoreCompleted4, RestoreCompleted3);
                }
                while ((RestoreCompleted2 != RestoreCompleted3));
            }
            remove {
                RestoreCompletedEventHandler RestoreCompleted2 = this.restoreCompleted;
                RestoreCompletedEventHandler RestoreCompleted3;
                do {
                    RestoreCompleted3 = RestoreCompleted2;
                    // Remove matches from the end of the list: removing [a, b] from [a, b, a, b]
                    // takes out the second pair and leaves [a, b].
                    RestoreCompletedEventHandler RestoreCompleted4 = ((RestoreCompletedEventHandler)(System.Delegate.Remove(RestoreCompleted3, value)));
                    RestoreCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.restoreCompleted, RestoreCompleted4, RestoreCompleted3);
                }
                while ((RestoreCompleted2 != RestoreCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by undoCheckOutCompleted. Each pass costs one Combine or Remove and one
        /// CompareExchange, plus a new delegate whenever the list actually changes.
        /// </summary>
        public event UndoCheckOutCompletedEventHandler UndoCheckOutCompleted {
            add {
                UndoCheckOutCompletedEventHandler UndoCheckOutCompleted2 = this.undoCheckOutCompleted;
                UndoCheckOutCompletedEventHandler UndoCheckOutCompleted3;
                do {
                    UndoCheckOutCompleted3 = UndoCheckOutCompleted2;
                    // Adding to this event from inside one of its own handlers fits this pattern.
                    // The change becomes a new list in the field, and an instance already read is
                    // left as it was.
                    UndoCheckOutCompletedEventHandler UndoCheckOutCompleted4 = ((UndoCheckOutCompletedEventHandler)(System.Delegate.Combine(UndoCheckOutCompleted3, value)));
                    UndoCheckOutCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.undoCheckOutCompleted, UndoCheckOutCompleted4, UndoCheckOutCompleted3);
                }
                while ((UndoCheckOutCompleted2 != UndoCheckOutCompleted3));
            }
            remove {
                UndoCheckOutCompletedEventHandler UndoCheckOutCompleted2 = this.undoCheckOutCompleted;
                UndoCheckOutCompletedEventHandler UndoCheckOutCompleted3;
                do {
                    UndoCheckOutCompleted3 = UndoCheckOutCompleted2;
                    // When the loop ends, the stored list lacks this occurrence of value, unless
                    // another thread adds it again afterwards.
                    UndoCheckOutCompletedEventHandler UndoCheckOutCompleted4 = ((UndoCheckOutCompletedEventHandler)(System.Delegate.Remove(UndoCheckOutCompleted3, value)));
                    UndoCheckOutCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.undoCheckOutCompleted, UndoCheckOutCompleted4, UndoCheckOutCompleted3);
                }
                while ((UndoCheckOutCompleted2 != UndoCheckOutCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by getConnectStringCompleted. Callers see an ordinary event and need no locking
        /// of their own to subscribe or unsubscribe.
        /// </summary>
        public event GetConnectStringCompletedEventHandler GetConnectStringCompleted {
            add {
                GetConnectStringCompletedEventHandler GetConnectStringCompleted2 = this.getConnectStringCompleted;
                GetConnectStringCompletedEventHandler GetConnectStringCompleted3;
                do {
                    GetConnectStringCompleted3 = GetConnectStringCompleted2;
                    // If another thread removed the only handler a between the read and the
                    // exchange, the field holds null. The exchange then fails and returns null,
                    // and the next pass rebuilds the candidate as just v.
                    GetConnectStringCompletedEventHandler GetConnectStringCompleted4 = ((GetConnectStringCompletedEventHandler)(System.Delegate.Combine(GetConnectStringCompleted3, value)));
                    GetConnectStringCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getConnectStringCompleted, GetConnectStringCompleted4, GetConnectStringCompleted3);
                }
                while ((GetConnectStringCompleted2 != GetConnectStringCompleted3));
            }
            remove {
                GetConnectStringCompletedEventHandler GetConnectStringCompleted2 = this.getConnectStringCompleted;
                GetConnectStringCompletedEventHandler GetConnectStringCompleted3;
                do {
                    GetConnectStringCompleted3 = GetConnectStringCompleted2;
                    // Delegate equality includes the target object, so two delegates for the same
                    // instance method on different objects are distinct, and -= with one never
                    // removes the other.
                    GetConnectStringCompletedEventHandler GetConnectStringCompleted4 = ((GetConnectStringCompletedEventHandler)(System.Delegate.Remove(GetConnectStringCompleted3, value)));
                    GetConnectStringCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getConnectStringCompleted, GetConnectStringCompleted4, GetConnectStringCompleted3);
                }
                while ((GetConnectStringCompleted2 != GetConnectStringCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by addSerialNumCompleted. Because this is an event, code outside the class can
        /// only add and remove handlers here, never read or invoke the list through it.
        /// </summary>
        public event AddSerialNumCompletedEventHandler AddSerialNumCompleted {
            add {
                AddSerialNumCompletedEventHandler AddSerialNumCompleted2 = this.addSerialNumCompleted;
                AddSerialNumCompletedEventHandler AddSerialNumCompleted3;
                do {
                    AddSerialNumCompleted3 = AddSerialNumCompleted2;
                    // Worked case after an earlier remove emptied the event: the snapshot is null,
                    // the candidate is v, and the exchange stores v, just as on first use.
                    AddSerialNumCompletedEventHandler AddSerialNumCompleted4 = ((AddSerialNumCompletedEventHandler)(System.Delegate.Combine(AddSerialNumCompleted3, value)));
                    AddSerialNumCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.addSerialNumCompleted, AddSerialNumCompleted4, AddSerialNumCompleted3);
                }
                while ((AddSerialNumCompleted2 != AddSerialNumCompleted3));
            }
            remove {
                AddSerialNumCompletedEventHandler AddSerialNumCompleted2 = this.addSerialNumCompleted;
                AddSerialNumCompletedEventHandler AddSerialNumCompleted3;
                do {
                    AddSerialNumCompleted3 = AddSerialNumCompleted2;
                    // A value with more entries than the current list can never match, so Remove
                    // returns the list unchanged: [a] minus [a, b] stays [a].
                    AddSerialNumCompletedEventHandler AddSerialNumCompleted4 = ((AddSerialNumCompletedEventHandler)(System.Delegate.Remove(AddSerialNumCompleted3, value)));
                    AddSerialNumCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.addSerialNumCompleted, AddSerialNumCompleted4, AddSerialNumCompleted3);
                }
                while ((AddSerialNumCompleted2 != AddSerialNumCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by deleteSerialNumCompleted, which the two accessors of this event share with
        /// nothing else.
        /// </summary>
        public event DeleteSerialNumCompletedEventHandler DeleteSerialNumCompleted {
            add {
                DeleteSerialNumCompletedEventHandler DeleteSerialNumCompleted2 = this.deleteSerialNumCompleted;
                DeleteSerialNumCompletedEventHandler DeleteSerialNumCompleted3;
                do {
                    DeleteSerialNumCompleted3 = DeleteSerialNumCompleted2;
                    // The cast back to the handler type lets the generic CompareExchange infer one
                    // type for the field, the candidate, and the comparand.
                    DeleteSerialNumCompletedEventHandler DeleteSerialNumCompleted4 = ((DeleteSerialNumCompletedEventHandler)(System.Delegate.Combine(DeleteSerialNumCompleted3, value)));
                    DeleteSerialNumCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.deleteSerialNumCompleted, DeleteSerialNumCompleted4, DeleteSerialNumCompleted3);
                }
                while ((DeleteSerialNumCompleted2 != DeleteSerialNumCompleted3));
            }
            remove {
                DeleteSerialNumCompletedEventHandler DeleteSerialNumCompleted2 = this.deleteSerialNumCompleted;
                DeleteSerialNumCompletedEventHandler DeleteSerialNumCompleted3;
                do {
                    DeleteSerialNumCompleted3 = DeleteSerialNumCompleted2;
                    // Trace of a remove racing an add of another handler: the snapshot is [a] and
                    // the candidate is null. Meanwhile [a, b] is stored, so the exchange fails and
                    // returns [a, b], and the next pass removes a to give [b].
                    DeleteSerialNumCompletedEventHandler DeleteSerialNumCompleted4 = ((DeleteSerialNumCompletedEventHandler)(System.Delegate.Remove(DeleteSerialNumCompleted3, value)));
                    DeleteSerialNumCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.deleteSerialNumCompleted, DeleteSerialNumCompleted4, DeleteSerialNumCompleted3);
                }
                while ((DeleteSerialNumCompleted2 != DeleteSerialNumCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by getRepositoryUserAccessListCompleted. With n subscribers, each add builds a
        /// new list of n + 1 entries, so the work per add grows with the number of handlers.
        /// </summary>
        public event GetRepositoryUserAccessListCompletedEventHandler GetRepositoryUserAccessListCompleted {
            add {
                GetRepositoryUserAccessListCompletedEventHandler GetRepositoryUserAccessListCompleted2 = this.getRepositoryUserAccessListCompleted;
                GetRepositoryUserAccessListCompletedEventHandler GetRepositoryUserAccessListCompleted3;
                do {
                    GetRepositoryUserAccessListCompleted3 = GetRepositoryUserAccessListCompleted2;
                    // Three handlers added one after another on one thread go null to a, to [a,
                    // b], to [a, b, c], each in a single pass with no retry.
                    GetRepositoryUserAccessListCompletedEventHandler GetRepositoryUserAccessListCompleted4 = ((GetRepositoryUserAccessListCompletedEventHandler)(System.Delegate.Combine(GetRepositoryUserAccessListCompleted3, value)));
                    GetRepositoryUserAccessListCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getRepositoryUserAccessListCompleted, GetRepositoryUserAccessListCompleted4, GetRepositoryUserAccessListCompleted3);
                }
                while ((GetRepositoryUserAccessListCompleted2 != GetRepositoryUserAccessListCompleted3));
            }
            remove {
                GetRepositoryUserAccessListCompletedEventHandler GetRepositoryUserAccessListCompleted2 = this.getRepositoryUserAccessListCompleted;
                GetRepositoryUserAccessListCompletedEventHandler GetRepositoryUserAccessListCompleted3;
                do {
                    GetRepositoryUserAccessListCompleted3 = GetRepositoryUserAccessListCompleted2;
                    // Removing the first entry keeps the rest in order: [a, b, c] minus a gives
                    // [b, c].
                    GetRepositoryUserAccessListCompletedEventHandler GetRepositoryUserAccessListCompleted4 = ((GetRepositoryUserAccessListCompletedEventHandler)(System.Delegate.Remove(GetRepositoryUserAccessListCompleted3, value)));
                    GetRepositoryUserAccessListCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getRepositoryUserAccessListCompleted, GetRepositoryUserAccessListCompleted4, GetRepositoryUserAccessListCompleted3);
                }
                while ((GetRepositoryUserAccessListCompleted2 != GetRepositoryUserAccessListCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by getUserRepositoriesAccessListCompleted. The accessors use nothing but that
        /// field and value.
        /// </summary>
        public event GetUserRepositoriesAccessListCompletedEventHandler GetUserRepositoriesAccessListCompleted {
            add {
                GetUserRepositoriesAccessListCompletedEventHandler GetUserRepositoriesAccessListCompleted2 = this.getUserRepositoriesAccessListCompleted;
                GetUserRepositoriesAccessListCompletedEventHandler GetUserRepositoriesAccessListCompleted3;
                do {
                    GetUserRepositoriesAccessListCompleted3 = GetUserRepositoriesAccessListCompleted2;
                    // When CompareExchange returns a different list, only the candidate is
                    // dropped. value is kept and combined again on the next pass.
                    GetUserRepositoriesAccessListCompletedEventHandler GetUserRepositoriesAccessListCompleted4 = ((GetUserRepositoriesAccessListCompletedEventHandler)(System.Delegate.Combine(GetUserRepositoriesAccessListCompleted3, value)));
                    GetUserRepositoriesAccessListCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getUserRepositoriesAccessListCompleted, GetUserRepositoriesAccessListCompleted4, GetUserRepositoriesAccessListCompleted3);
                }
                while ((GetUserRepositoriesAccessListCompleted2 != GetUserRepositoriesAccessListCompleted3));
            }
            remove {
                GetUserRepositoriesAccessListCompletedEventHandler GetUserRepositoriesAccessListCompleted2 = this.getUserRepositoriesAccessListCompleted;
                GetUserRepositoriesAccessListCompletedEventHandler GetUserRepositoriesAccessListCompleted3;
                do {
                    GetUserRepositoriesAccessListCompleted3 = GetUserRepositoriesAccessListCompleted2;
                    // Trace of two threads both removing a from [a, b]: the first stores [b]. The
                    // second fails, gets [b] back, finds no a, and writes [b] again, so a is
                    // removed once in total.
                    GetUserRepositoriesAccessListCompletedEventHandler GetUserRepositoriesAccessListCompleted4 = ((GetUserRepositoriesAccessListCompletedEventHandler)(System.Delegate.Remove(GetUserRepositoriesAccessListCompleted3, value)));
                    GetUserRepositoriesAccessListCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getUserRepositoriesAccessListCompleted, GetUserRepositoriesAccessListCompleted4, GetUserRepositoriesAccessListCompleted3);
                }
                while ((GetUserRepositoriesAccessListCompleted2 != GetUserRepositoriesAccessListCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by addRepositoryAccessCompleted. A handler that must be removed later should be
        /// added as a method group or a stored delegate, because -= needs an equal delegate.
        /// </summary>
        public event AddRepositoryAccessCompletedEventHandler AddRepositoryAccessCompleted {
            add {
                AddRepositoryAccessCompletedEventHandler AddRepositoryAccessCompleted2 = this.addRepositoryAccessCompleted;
                AddRepositoryAccessCompletedEventHandler AddRepositoryAccessCompleted3;
                do {
                    AddRepositoryAccessCompleted3 = AddRepositoryAccessCompleted2;
                    // A lost race never drops a subscriber: a failed exchange leaves the field
                    // untouched, and the retry builds on the list that won.
                    AddRepositoryAccessCompletedEventHandler AddRepositoryAccessCompleted4 = ((AddRepositoryAccessCompletedEventHandler)(System.Delegate.Combine(AddRepositoryAccessCompleted3, value)));
                    AddRepositoryAccessCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.addRepositoryAccessCompleted, AddRepositoryAccessCompleted4, AddRepositoryAccessCompleted3);
                }
                while ((AddRepositoryAccessCompleted2 != AddRepositoryAccessCompleted3));
            }
            remove {
                AddRepositoryAccessCompletedEventHandler AddRepositoryAccessCompleted2 = this.addRepositoryAccessCompleted;
                AddRepositoryAccessCompletedEventHandler AddRepositoryAccessCompleted3;
                do {
                    AddRepositoryAccessCompleted3 = AddRepositoryAccessCompleted2;
                    // Worked case: removing b from [a, b] gives a, and the exchange stores that
                    // single handler.
                    AddRepositoryAccessCompletedEventHandler AddRepositoryAccessCompleted4 = ((AddRepositoryAccessCompletedEventHandler)(System.Delegate.Remove(AddRepositoryAccessCompleted3, value)));
                    AddRepositoryAccessCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.addRepositoryAccessCompleted, AddRepositoryAccessCompleted4, AddRepositoryAccessCompleted3);
                }
                while ((AddRepositoryAccessCompleted2 != AddRepositoryAccessCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by removeRepositoryAccessCompleted. Its remove accessor is the same unsubscribe
        /// loop as every other event's and touches only that field.
        /// </summary>
        public event RemoveRepositoryAccessCompletedEventHandler RemoveRepositoryAccessCompleted {
            add {
                RemoveRepositoryAccessCompletedEventHandler RemoveRepositoryAccessCompleted2 = this.removeRepositoryAccessCompleted;
                RemoveRepositoryAccessCompletedEventHandler RemoveRepositoryAccessCompleted3;
                do {
                    RemoveRepositoryAccessCompleted3 = RemoveRepositoryAccessCompleted2;
                    // With no other writer, the first exchange succeeds, and the accessor returns
                    // after one Combine.
                    RemoveRepositoryAccessCompletedEventHandler RemoveRepositoryAccessCompleted4 = ((RemoveRepositoryAccessCompletedEventHandler)(System.Delegate.Combine(RemoveRepositoryAccessCompleted3, value)));
                    RemoveRepositoryAccessCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.removeRepositoryAccessCompleted, RemoveRepositoryAccessCompleted4, RemoveRepositoryAccessCompleted3);
                }
                while ((RemoveRepositoryAccessCompleted2 != RemoveRepositoryAccessCompleted3));
            }
            remove {
                RemoveRepositoryAccessCompletedEventHandler RemoveRepositoryAccessCompleted2 = this.removeRepositoryAccessCompleted;
                RemoveRepositoryAccessCompletedEventHandler RemoveRepositoryAccessCompleted3;
                do {
                    RemoveRepositoryAccessCompleted3 = RemoveRepositoryAccessCompleted2;
                    // A null snapshot or a null value makes Remove return the snapshot, so -= on
                    // an empty event or with a null handler leaves the field as it was.
                    RemoveRepositoryAccessCompletedEventHandler RemoveRepositoryAccessCompleted4 = ((RemoveRepositoryAccessCompletedEventHandler)(System.Delegate.Remove(RemoveRepositoryAccessCompleted3, value)));
                    RemoveRepositoryAccessCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.removeRepositoryAccessCompleted, RemoveRepositoryAccessCompleted4, RemoveRepositoryAccessCompleted3);
                }
                while ((RemoveRepositoryAccessCompleted2 != RemoveRepositoryAccessCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by registerPluginNotificationCompleted, with the same atomic subscribe and
        /// unsubscribe as the events above.
        /// </summary>
        public event RegisterPluginNotificationCompletedEventHandler RegisterPluginNotificationCompleted {
            add {
                RegisterPluginNotificationCompletedEventHandler RegisterPluginNotificationCompleted2 = this.registerPluginNotificationCompleted;
                RegisterPluginNotificationCompletedEventHandler RegisterPluginNotificationCompleted3;
                do {
                    RegisterPluginNotificationCompleted3 = RegisterPluginNotificationCompleted2;
                    // If the field changes twice during one pass, the exchange returns only the
                    // latest list, and the next pass combines onto that, so intermediate versions
                    // never need handling.
                    RegisterPluginNotificationCompletedEventHandler RegisterPluginNotificationCompleted4 = ((RegisterPluginNotificationCompletedEventHandler)(System.Delegate.Combine(RegisterPluginNotificationCompleted3, value)));
                    RegisterPluginNotificationCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.registerPluginNotificationCompleted, RegisterPluginNotificationCompleted4, RegisterPluginNotificationCompleted3);
                }
                while ((RegisterPluginNotificationCompleted2 != RegisterPluginNotificationCompleted3));
            }
            remove {
                RegisterPluginNotificationCompletedEventHandler RegisterPluginNotificationCompleted2 = this.registerPluginNotificationCompleted;
                RegisterPluginNotificationCompletedEventHandler RegisterPluginNotificationCompleted3;
                do {
                    RegisterPluginNotificationCompleted3 = RegisterPluginNotificationCompleted2;
                    // Both arguments are of this event's handler type, as Remove expects; value
                    // cannot be of another delegate type.
                    RegisterPluginNotificationCompletedEventHandler RegisterPluginNotificationCompleted4 = ((RegisterPluginNotificationCompletedEventHandler)(System.Delegate.Remove(RegisterPluginNotificationCompleted3, value)));
                    RegisterPluginNotificationCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.registerPluginNotificationCompleted, RegisterPluginNotificationCompleted4, RegisterPluginNotificationCompleted3);
                }
                while ((RegisterPluginNotificationCompleted2 != RegisterPluginNotificationCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by setPluginNotificationTriggersCompleted. Between a += on one thread and a -= on
        /// another, the only ordering is the order in which their exchanges land.
        /// </summary>
        public event SetPluginNotificationTriggersCompletedEventHandler SetPluginNotificationTriggersCompleted {
            add {
                SetPluginNotificationTriggersCompletedEventHandler SetPluginNotificationTriggersCompleted2 = this.setPluginNotificationTriggersCompleted;
                SetPluginNotificationTriggersCompletedEventHandler SetPluginNotificationTriggersCompleted3;
                do {
                    SetPluginNotificationTriggersCompleted3 = SetPluginNotificationTriggersCompleted2;
                    // Removing and then re-adding changes order: [a, b] after -= a is [b], and
                    // after += a again it is [b, a], so a now comes after b.
                    SetPluginNotificationTriggersCompletedEventHandler SetPluginNotificationTriggersCompleted4 = ((SetPluginNotificationTriggersCompletedEventHandler)(System.Delegate.Combine(SetPluginNotificationTriggersCompleted3, value)));
                    SetPluginNotificationTriggersCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.setPluginNotificationTriggersCompleted, SetPluginNotificationTriggersCompleted4, SetPluginNotificationTriggersCompleted3);
                }
                while ((SetPluginNotificationTriggersCompleted2 != SetPluginNotificationTriggersCompleted3));
            }
            remove {
                SetPluginNotificationTriggersCompletedEventHandler SetPluginNotificationTriggersCompleted2 = this.setPluginNotificationTriggersCompleted;
                SetPluginNotificationTriggersCompletedEventHandler SetPluginNotificationTriggersCompleted3;
                do {
                    SetPluginNotificationTriggersCompleted3 = SetPluginNotificationTriggersCompleted2;
                    // When value equals the whole snapshot, as in removing [a, b] from [a, b],
                    // nothing is left, and Remove returns null.
                    SetPluginNotificationTriggersCompletedEventHandler SetPluginNotificationTriggersCompleted4 = ((SetPluginNotificationTriggersCompletedEventHandler)(System.Delegate.Remove(SetPluginNotificationTriggersCompleted3, value)));
                    SetPluginNotificationTriggersCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.setPluginNotificationTriggersCompleted, SetPluginNotificationTriggersCompleted4, SetPluginNotificationTriggersCompleted3);
                }
                while ((SetPluginNotificationTriggersCompleted2 != SetPluginNotificationTriggersCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by unregisterPluginNotificationCompleted. The field belongs to the instance, so
        /// separate client objects keep separate subscriber lists.
        /// </summary>
        public event UnregisterPluginNotificationCompletedEventHandler UnregisterPluginNotificationCompleted {
            add {
                UnregisterPluginNotificationCompletedEventHandler UnregisterPluginNotificationCompleted2 = this.unregisterPluginNotificationCompleted;
                UnregisterPluginNotificationCompletedEventHandler UnregisterPluginNotificationCompleted3;
                do {
                    UnregisterPluginNotificationCompleted3 = UnregisterPluginNotificationCompleted2;
                    // The candidate contains the snapshot's entries, but the two are separate
                    // delegate objects, and the snapshot stays as it was.
                    UnregisterPluginNotificationCompletedEventHandler UnregisterPluginNotificationCompleted4 = ((UnregisterPluginNotificationCompletedEventHandler)(System.Delegate.Combine(UnregisterPluginNotificationCompleted3, value)));
                    UnregisterPluginNotificationCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.unregisterPluginNotificationCompleted, UnregisterPluginNotificationCompleted4, UnregisterPluginNotificationCompleted3);
                }
                while ((UnregisterPluginNotificationCompleted2 != UnregisterPluginNotificationCompleted3));
            }
            remove {
                UnregisterPluginNotificationCompletedEventHandler UnregisterPluginNotificationCompleted2 = this.unregisterPluginNotificationCompleted;
                UnregisterPluginNotificationCompletedEventHandler UnregisterPluginNotificationCompleted3;
                do {
                    UnregisterPluginNotificationCompleted3 = UnregisterPluginNotificationCompleted2;
                    // After a failed exchange, the removal is recomputed from the newer list
                    // rather than applied to the stale candidate, so a handler added meanwhile is
                    // kept.
                    UnregisterPluginNotificationCompletedEventHandler UnregisterPluginNotificationCompleted4 = ((UnregisterPluginNotificationCompletedEventHandler)(System.Delegate.Remove(UnregisterPluginNotificationCompleted3, value)));
                    UnregisterPluginNotificationCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.unregisterPluginNotificationCompleted, UnregisterPluginNotificationCompleted4, UnregisterPluginNotificationCompleted3);
                }
                while ((UnregisterPluginNotificationCompleted2 != UnregisterPluginNotificationCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by addExternalSourceCompleted. Subscription state lives only in that field, and
        /// null there means no subscribers.
        /// </summary>
        public event AddExternalSourceCompletedEventHandler AddExternalSourceCompleted {
            add {
                AddExternalSourceCompletedEventHandler AddExternalSourceCompleted2 = this.addExternalSourceCompleted;
                AddExternalSourceCompletedEventHandler AddExternalSourceCompleted3;
                do {
                    AddExternalSourceCompleted3 = AddExternalSourceCompleted2;
                    // Trace of a lost race against a removal: the snapshot is [a, b] and the
                    // candidate is [a, b, v]. Another thread stored [b], so the retry builds [b,
                    // v].
                    AddExternalSourceCompletedEventHandler AddExternalSourceCompleted4 = ((AddExternalSourceCompletedEventHandler)(System.Delegate.Combine(AddExternalSourceCompleted3, value)));
                    AddExternalSourceCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.addExternalSourceCompleted, AddExternalSourceCompleted4, AddExternalSourceCompleted3);
                }
                while ((AddExternalSourceCompleted2 != AddExternalSourceCompleted3));
            }
            remove {
                AddExternalSourceCompletedEventHandler AddExternalSourceCompleted2 = this.addExternalSourceCompleted;
                AddExternalSourceCompletedEventHandler AddExternalSourceCompleted3;
                do {
                    AddExternalSourceCompleted3 = AddExternalSourceCompleted2;
                    // Remove matches entries in sequence, so [a, b] contains the run [b] but not
                    // the run [b, a].
                    AddExternalSourceCompletedEventHandler AddExternalSourceCompleted4 = ((AddExternalSourceCompletedEventHandler)(System.Delegate.Remove(AddExternalSourceCompleted3, value)));
                    AddExternalSourceCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.addExternalSourceCompleted, AddExternalSourceCompleted4, AddExternalSourceCompleted3);
                }
                while ((AddExternalSourceCompleted2 != AddExternalSourceCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by getPublicKeyCompleted. The accessors have the same structure as every other
        /// event, so one reading of the loop covers them all.
        /// </summary>
        public event GetPublicKeyCompletedEventHandler GetPublicKeyCompleted {
            add {
                GetPublicKeyCompletedEventHandler GetPublicKeyCompleted2 = this.getPublicKeyCompleted;
                GetPublicKeyCompletedEventHandler GetPublicKeyCompleted3;
                do {
                    GetPublicKeyCompleted3 = GetPublicKeyCompleted2;
                    // Worked case with two handlers present and no contention: [a, b] plus v gives
                    // [a, b, v], stored on the first pass.
                    GetPublicKeyCompletedEventHandler GetPublicKeyCompleted4 = ((GetPublicKeyCompletedEventHandler)(System.Delegate.Combine(GetPublicKeyCompleted3, value)));
                    GetPublicKeyCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getPublicKeyCompleted, GetPublicKeyCompleted4, GetPublicKeyCompleted3);
                }
                while ((GetPublicKeyCompleted2 != GetPublicKeyCompleted3));
            }
            remove {
                GetPublicKeyCompletedEventHandler GetPublicKeyCompleted2 = this.getPublicKeyCompleted;
                GetPublicKeyCompletedEventHandler GetPublicKeyCompleted3;
                do {
                    GetPublicKeyCompleted3 = GetPublicKeyCompleted2;
                    // The loop exits once an exchange has gone through against the current
                    // snapshot. The stored list is then the snapshot minus value, or the snapshot
                    // itself if value was not in it.
                    GetPublicKeyCompletedEventHandler GetPublicKeyCompleted4 = ((GetPublicKeyCompletedEventHandler)(System.Delegate.Remove(GetPublicKeyCompleted3, value)));
                    GetPublicKeyCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getPublicKeyCompleted, GetPublicKeyCompleted4, GetPublicKeyCompleted3);
                }
                while ((GetPublicKeyCompleted2 != GetPublicKeyCompleted3));
            }
        }
        
        /// <summary>
        /// Backed by getInfoForFolderExportCompleted, with the same paired add and remove loops as
        /// every event above.
        /// </summary>
        public event GetInfoForFolderExportCompletedEventHandler GetInfoForFolderExportCompleted {
            add {
                GetInfoForFolderExportCompletedEventHandler GetInfoForFolderExportCompleted2 = this.getInfoForFolderExportCompleted;
                GetInfoForFolderExportCompletedEventHandler GetInfoForFolderExportCompleted3;
                do {
                    GetInfoForFolderExportCompleted3 = GetInfoForFolderExportCompleted2;
                    // In a contested first subscription, two threads each build their handler from
                    // null and one wins. The loser's second pass yields the winner's handler
                    // followed by its own.
                    GetInfoForFolderExportCompletedEventHandler GetInfoForFolderExportCompleted4 = ((GetInfoForFolderExportCompletedEventHandler)(System.Delegate.Combine(GetInfoForFolderExportCompleted3, value)));
                    GetInfoForFolderExportCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getInfoForFolderExportCompleted, GetInfoForFolderExportCompleted4, GetInfoForFolderExportCompleted3);
                }
                while ((GetInfoForFolderExportCompleted2 != GetInfoForFolderExportCompleted3));
            }
            remove {
                GetInfoForFolderExportCompletedEventHandler GetInfoForFolderExportCompleted2 = this.getInfoForFolderExportCompleted;
                GetInfoForFolderExportCompletedEventHandler GetInfoForFolderExportCompleted3;
                do {
                    GetInfoForFolderExportCompleted3 = GetInfoForFolderExportCompleted2;
                    // An unsubscribe that empties the list leaves the field null again, and a
                    // later += starts over from Combine(null, value).
                    GetInfoForFolderExportCompletedEventHandler GetInfoForFolderExportCompleted4 = ((GetInfoForFolderExportCompletedEventHandler)(System.Delegate.Remove(GetInfoForFolderExportCompleted3, value)));
                    GetInfoForFolderExportCompleted2 = System.Threading.Interlocked.CompareExchange(ref this.getInfoForFolderExportCompleted, GetInfoForFolderExportCompleted4, GetInfoForFolderExportCompleted3);
                }
                while ((GetInfoForFolderExportCompleted2 != GetInfoForFolderExportCompleted3));
            }
        }
    }
}
