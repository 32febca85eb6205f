using Belrador.MVVM.Commands;
using Belrador.MVVM.Modules.Sequence.Enums;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Collections.Generic;
using Belrador.MVVM.Modules.Sequence.Models;
using Belrador.MVVM.Models.Base;
using Belrador.MVVM.ViewModels.Base;
using System.Collections.ObjectModel;

namespace Belrador.MVVM.Modules.Sequence.ViewModels
{
   /// <summary>
   /// SequenceViewModelBase abstract base class for sequences. Inherits from the collection 
   /// view model base.
   /// </summary>
   /// <typeparam name="TModel">The type of the model.</typeparam>
   /// <typeparam name="TCollection">The type of the collection.</typeparam>
   /// <typeparam name="TItem">The type of the item.</typeparam>
   public abstract class SequenceViewModelBase<TModel, TCollection, TItem> : CollectionViewModelBase<TModel, TCollection, TItem>
      where TCollection : CollectionBase<TItem>, new()
      where TModel : CollectionModelBase<TCollection, TItem>, new()
      where TItem : SequenceItemBase, new()
   {
      /// <summary>
      /// Cleared only through the IsRunInProgress setter, which re-evaluates the commands that
      /// depend on it whenever the value actually changes.
      /// </summary>
      private bool _IsRunInProgress;
      private bool _Disposed;

      /// <summary>
      /// Initializes a new instance of the <see cref="SequenceViewModelBase{TModel,TCollection,TItem}"/> class.
      /// </summary>
      public SequenceViewModelBase()
      {
         // At design time the view model returns before any collection or command exists, so
         // SelectedItems, CachedItems and every command stay null there.
         if (IsDesignTime)
         {
            return;
         }
         // Both collections are created before SubscribeToEvents runs, because its null checks
         // would otherwise skip the subscriptions and the Paste, Fill and Cut buttons would never
         // refresh.
         SelectedItems = new ObservableCollection<TItem>();
         CachedItems = new ObservableCollection<TItem>();

         SubscribeToEvents();

         NewCommand = new BelradorCommand(NewExecute, NewCanExecute, true);
         CutCommand = new BelradorCommand(CutExecute, CutCanExecute, true);
         CopyCommand = new BelradorCommand(CopyExecute, CopyCanExecute, true);
         PasteCommand = new BelradorCommand(PasteExecute, PasteCanExecute, true);
         AppendCommand = new BelradorCommand(AppendExecute, AppendCanExecute, true);
         InsertCommand = new BelradorCommand(InsertExecute, InsertCanExecute, true);
         DeleteCommand = new BelradorCommand(DeleteExecute, DeleteCanExecute, true);
         StartEditCommand = new BelradorCommand(StartEditExecute, true);
         EndEditCommand = new BelradorCommand(EndEditExecute, true);
         AdvanceQueCommand = new BelradorCommand(AdvanceQueExecute, AdvanceQueCanExecute, true);
         AdvanceBlankCommand = new BelradorCommand(AdvanceBlankExecute, AdvanceBlankCanExecute, true);
         AdvanceRepeatCommand = new BelradorCommand(AdvanceRepeatExecute, AdvanceRepeatCanExecute, true);
         AdvanceSkippedCommand = new BelradorCommand(AdvanceSkippedExecute, AdvanceSkippedCanExecute, true);
         AdvanceCanceledCommand = new BelradorCommand(AdvanceCanceledExecute, AdvanceCanceledCanExecute, true);
         FillAndIncrementCommand = new BelradorCommand(FillAndIncrementExecute, FillAndIncrementCanExecute, true);
      }

      /// <summary>
      /// Gets the first item that is queued or set to repeat.
      /// </summary>
      /// <value>
      /// The first queued item.
      /// </value>
      public virtual TItem FirstQuedItem
      {
         get
         {
            // The first Queue or Repeat item in collection order; when none exists a new blank
            // item from BlankItemModel is returned, so callers never receive null but the result
            // may not belong to the collection.
            return Model.Collection
                         .FirstOrDefault(x => x.Status == SequenceStatus.Queue
                         || x.Status == SequenceStatus.Repeat) ?? BlankItemModel();
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether a run is in progress or not.
      /// </summary>
      /// <value>
      ///   <c>true</c> if [is run in progress]; otherwise, <c>false</c>.
      /// </value>
      public bool IsRunInProgress
      {
         get
         {
            return _IsRunInProgress;
         }
         set
         {
            // Only a real change raises CanExecuteChanged of New, Cut, Delete and Insert, since
            // their CanExecute depends on this flag (Cut, Delete and Insert through IsItemRunning).
            if (SetProperty(ref _IsRunInProgress, value))
            {
               NewCommand.RaiseCanExecuteChanged();
               CutCommand.RaiseCanExecuteChanged();
               DeleteCommand.RaiseCanExecuteChanged();
               InsertCommand.RaiseCanExecuteChanged();
            }
         }
      }

      /// <summary>
      /// Gets the number of items to complete (Queue and Repeat items).
      /// </summary>
      /// <value>
      /// The items to complete.
      /// </value>
      public int ItemsToComplete
      {
         get
         {
            // Counts the same statuses FirstQuedItem looks for, so a non-zero count means
            // FirstQuedItem returns an item from the collection.
            return Model.Collection
                         .Where(x => x.Status == SequenceStatus.Queue ||
                                        x.Status == SequenceStatus.Repeat)
                         .Count();
         }
      }

      /// <summary>
      /// Gets the cached items.
      /// </summary>
      /// <value>
      /// The cached items.
      /// </value>
      protected ObservableCollection<TItem> CachedItems { get; private set; }

      /// <summary>
      /// Gets the state command to advance to blank.
      /// </summary>
      /// <value>
      /// The advance blank command.
      /// </value>
      public BelradorCommand AdvanceBlankCommand { get; private set; }

      /// <summary>
      /// Gets the advance to canceled command.
      /// </summary>
      /// <value>
      /// The advance canceled command.
      /// </value>
      public BelradorCommand AdvanceCanceledCommand { get; private set; }

      /// <summary>
      /// Gets the state command to advance to queue.
      /// </summary>
      /// <value>
      /// The advance que command.
      /// </value>
      public BelradorCommand AdvanceQueCommand { get; private set; }

      /// <summary>
      /// Gets the state command to advance to repeat.
      /// </summary>
      /// <value>
      /// The advance repeat command.
      /// </value>
      public BelradorCommand AdvanceRepeatCommand { get; private set; }

      /// <summary>
      /// Gets the state command to advance to skipped.
      /// </summary>
      /// <value>
      /// The advance skipped command.
      /// </value>
      public BelradorCommand AdvanceSkippedCommand { get; private set; }

      /// <summary>
      /// Gets the edit command to append an item.
      /// </summary>
      /// <value>
      /// The append command.
      /// </value>
      public BelradorCommand AppendCommand { get; private set; }

      /// <summary>
      /// Gets the command to cache a selection or range of selections.
      /// </summary>
      /// <value>
      /// The copy command.
      /// </value>
      public BelradorCommand CopyCommand { get; private set; }

      /// <summary>
      /// Gets the collection of selected items.
      /// </summary>
      /// <value>
      /// The selected items.
      /// </value>
      public ObservableCollection<TItem> SelectedItems { get; private set; }

      /// <summary>
      /// Gets the cut command to cache and remove a selection or range selection 
      /// from the collection
      /// </summary>
      /// <value>
      /// The cut command.
      /// </value>
      public BelradorCommand CutCommand { get; private set; }
      /// <summary>
      /// Gets the command to delete an item or range of items from the collection.
      /// </summary>
      /// <value>
      /// The delete command.
      /// </value>
      public BelradorCommand DeleteCommand { get; private set; }

      /// <summary>
      /// Gets the command to fill items downward with cached data and increment its count value
      /// </summary>
      /// <value>
      /// The fill and increment command.
      /// </value>
      public BelradorCommand FillAndIncrementCommand { get; private set; }

      /// <summary>
      /// Gets the edit command to insert an item into the collection
      /// </summary>
      /// <value>
      /// The insert command.
      /// </value>
      public BelradorCommand InsertCommand { get; private set; }

      /// <summary>
      /// Gets the command to create new sequence by refreshing the state and the steps.
      /// </summary>
      /// <value>
      /// The new command.
      /// </value>
      public BelradorCommand NewCommand { get; private set; }

      /// <summary>
      /// Gets the edit command to paste a cached item
      /// </summary>
      /// <value>
      /// The paste command.
      /// </value>
      public BelradorCommand PasteCommand { get; private set; }

      /// <summary>
      /// Gets the command to start edit mode.
      /// </summary>
      /// <value>
      /// The start edit command.
      /// </value>
      public BelradorCommand StartEditCommand { get; private set; }

      /// <summary>
      /// Gets the command to end edit mode.
      /// </summary>
      /// <value>
      /// The end edit command.
      /// </value>
      public BelradorCommand EndEditCommand { get; private set; }

      #region Command Methods
      /// <summary>
      /// Determines whether this instance [can advance blank execute] the specified argument.
      /// </summary>
      /// <param name="arg">The argument.</param>
      /// <returns>
      ///   <c>true</c> if this instance [can advance blank execute] the specified argument; otherwise, <c>false</c>.
      /// </returns>
      public bool AdvanceBlankCanExecute(object arg)
      {
         return true;
      }

      /// <summary>
      /// Determines whether this instance [can advance canceled execute] the specified argument.
      /// </summary>
      /// <param name="arg">The argument.</param>
      /// <returns>
      ///   <c>true</c> if this instance [can advance canceled execute] the specified argument; otherwise, <c>false</c>.
      /// </returns>
      public bool AdvanceCanceledCanExecute(object arg)
      {
         return true;
      }

      /// <summary>
      /// Determines whether this instance [can advance que execute] the specified argument.
      /// </summary>
      /// <param name="arg">The argument.</param>
      /// <returns>
      ///   <c>true</c> if this instance [can advance que execute] the specified argument; otherwise, <c>false</c>.
      /// </returns>
      public bool AdvanceQueCanExecute(object arg)
      {
         return true;
      }

      /// <summary>
      /// Determines whether this instance [can advance repeat execute] the specified argument.
      /// </summary>
      /// <param name="arg">The argument.</param>
      /// <returns>
      ///   <c>true</c> if this instance [can advance repeat execute] the specified argument; otherwise, <c>false</c>.
      /// </returns>
      public bool AdvanceRepeatCanExecute(object arg)
      {
         return true;
      }

      /// <summary>
      /// Determines whether this instance [can advance skipped execute] the specified argument.
      /// </summary>
      /// <param name="arg">The argument.</param>
      /// <returns>
      ///   <c>true</c> if this instance [can advance skipped execute] the specified argument; otherwise, <c>false</c>.
      /// </returns>
      public bool AdvanceSkippedCanExecute(object arg)
      {
         return true;
      }

      /// <summary>
      /// Determines whether copy can execute or not.
      /// </summary>
      /// <param name="arg">The argument.</param>
      /// <returns>
      ///   <c>true</c> if this instance [can copy execute] the specified argument; otherwise, <c>false</c>.
      /// </returns>
      public bool CopyCanExecute(object arg)
      {
         // Copy can always execute.
         return true;
      }

      /// <summary>
      /// Determines whether cut can execute or not.
      /// </summary>
      /// <param name="arg">The argument.</param>
      /// <returns>
      ///   <c>true</c> if this instance [can cut execute] the specified argument; otherwise, <c>false</c>.
      /// </returns>
      public bool CutCanExecute(object arg)
      {
         // With nothing selected there is nothing to cut; a single selected item that is running
         // blocks the whole cut.
         if (!SelectedItems.Any())
         {
            return false;
         }

         foreach (var item in SelectedItems)
         {
            if (IsItemRunning(item))
            {
               return false;
            }
         }

         return true;
      }

      /// <summary>
      /// Determines whether Delete can execute or not.
      /// </summary>
      /// <param name="arg">The argument.</param>
      /// <returns>
      ///   <c>true</c> if this instance [can delete execute] the specified argument; otherwise, <c>false</c>.
      /// </returns>
      public bool DeleteCanExecute(object arg)
      {
         if (!SelectedItems.Any())
         {
            return false;
         }

         // If an item is running...no delete.
         foreach (var item in SelectedItems)
         {
            if (IsItemRunning(item))
            {
               return false;
            }
         }

         return true;
      }

      /// <summary>
      /// Determines whether append can execute or not.
      /// </summary>
      /// <param name="arg">The argument.</param>
      /// <returns>
      /// <c>true</c> if this instance [can append execute] the specified argument; otherwise, <c>false</c>.
      /// </returns>
      private bool AppendCanExecute(object arg)
      {
         // Append is always allowed.
         return true;
      }

      /// <summary>
      /// Determines whether insert can execute or not.
      /// </summary>
      /// <param name="arg">The argument.</param>
      /// <returns>
      /// <c>true</c> if this instance [can insert execute] the specified argument; otherwise, <c>false</c>.
      /// </returns>
      private bool InsertCanExecute(object arg)
      {
         // Insert uses only the first selected item, yet any running item in the selection
         // disables it.
         if (!SelectedItems.Any())
         {
            return false;
         }

         // If an item is running...no Insert.
         foreach (var item in SelectedItems)
         {
            if (IsItemRunning(item))
            {
               return false;
            }
         }

         return true;
      }

      /// <summary> 
      /// Determines whether Paste can execute or not.
      /// </summary>
      /// <param name="arg">The argument.</param>
      /// <returns>
      ///   <c>true</c> if this instance [can paste execute] the specified argument; otherwise, <c>false</c>.
      /// </returns>
      public virtual bool PasteCanExecute(object arg)
      {
         // Paste can only execute if there are copied items to paste.
         return CachedItems.Any();
      }

      /// <summary>
      /// Determines whether Fill and increment can execute or not.
      /// </summary>
      /// <param name="arg">The argument.</param>
      /// <returns>
      ///   <c>true</c> if this instance [can fill and increment execute] the specified argument; otherwise, <c>false</c>.
      /// </returns>
      protected virtual bool FillAndIncrementCanExecute(object arg)
      {
         // Only executes when exactly 1 item is in the cache.
         return CachedItems.Count == 1;
      }

      /// <summary>
      /// Determines whether new can execute or not.
      /// </summary>
      /// <param name="arg">The argument.</param>
      /// <returns>
      ///   <c>true</c> if this instance [can new execute] the specified argument; otherwise, <c>false</c>.
      /// </returns>
      protected virtual bool NewCanExecute(object arg)
      {
         // As long as we are not running then a new execution can always be started.
         return !IsRunInProgress;
      }

      /// <summary>
      /// Processes the creation of a new sequence for adding commands.
      /// Called from <see cref="NewCommand"/> when it is executed.
      /// </summary>
      /// <param name="arg">The argument.</param>
      protected abstract void NewExecute(object arg);

      /// <summary>
      /// Processes the advance blank.
      /// </summary>
      /// <param name="arg">The argument.</param>
      private void AdvanceBlankExecute(object arg)
      {
         // Running items are left alone only while a run is in progress; once IsRunInProgress is
         // false an item still marked Running can be reset.
         foreach (var item in SelectedItems)
         {
            if (!IsItemRunning(item))
            {
               ResetItemAndStatus(item, SequenceStatus.Blank);
            }
         }
      }

      /// <summary>
      /// Processes the advance canceled.
      /// </summary>
      /// <param name="arg">The argument.</param>
      private void AdvanceCanceledExecute(object arg)
      {
         // Blank items cannot be cancelled, and unlike blank and queue this does not check whether
         // the item is running or clear its times and error.
         foreach (var item in SelectedItems)
         {
            if (item.Status != SequenceStatus.Blank)
            {
               item.Status = SequenceStatus.Canceled;
               item.IsEnabled = true;
            }
         }
      }

      /// <summary>
      /// Processes the advance que.
      /// </summary>
      /// <param name="arg">The argument.</param>
      private void AdvanceQueExecute(object arg)
      {
         // Queuing resets the runtime values through ResetItemAndStatus, so a completed item can
         // run again from scratch.
         foreach (var item in SelectedItems)
         {
            if (!IsItemRunning(item))
            {
               ResetItemAndStatus(item, SequenceStatus.Queue);
            }
         }
      }

      /// <summary>
      /// Processes the advance repeat.
      /// </summary>
      /// <param name="arg">The argument.</param>
      private void AdvanceRepeatExecute(object arg)
      {
         // Repeat keeps StartTime, EndTime and Error, and skips only Blank items, so a running
         // item can be marked Repeat.
         foreach (var item in SelectedItems)
         {
            if (item.Status != SequenceStatus.Blank)
            {
               item.Status = SequenceStatus.Repeat;
               item.IsEnabled = true;
            }
         }
      }

      /// <summary>
      /// Processes the advance skipped.
      /// </summary>
      /// <param name="arg">The argument.</param>
      private void AdvanceSkippedExecute(object arg)
      {
         // Same rule as cancel and repeat: every non-blank item changes status, including a
         // running one.
         foreach (var item in SelectedItems)
         {
            if (item.Status != SequenceStatus.Blank)
            {
               item.Status = SequenceStatus.Skipped;
               item.IsEnabled = true;
            }
         }
      }

      /// <summary>
      /// Processes the append.
      /// </summary>
      /// <param name="arg">The argument.</param>
      private void AppendExecute(object arg)
      {
         // Create a new item of the type of the model stored as type TItem and then add it to the collection.
         var item = BlankItemModel();
         Model.Collection.Add(item);
      }

      /// <summary>
      /// Processes the copy.
      /// </summary>
      /// <param name="arg">The argument.</param>
      private void CopyExecute(object arg)
      {
         // Copy replaces the cache instead of adding to it; copying an empty selection empties the
         // cache and disables Paste.
         CachedItems.Clear();

         // ToList snapshots the selection so the loop does not enumerate a collection that may
         // change while items are cached.
         foreach (var item in SelectedItems.ToList())
         {
            CachedItems.Add(item);
         }
      }

      /// <summary>
      /// Processes the cut.
      /// </summary>
      /// <param name="arg">The argument.</param>
      private void CutExecute(object arg)
      {
         // The cache is cleared even if every selected item turns out to be running and nothing is
         // cut.
         CachedItems.Clear();

         // The snapshot is needed because removing an item from Model.Collection may also remove
         // it from the bound SelectedItems.
         foreach (var item in SelectedItems.ToList())
         {
            // Cut items are the same instances that leave the collection, so a later paste reads
            // from objects that are no longer in the sequence.
            if (!IsItemRunning(item))
            {
               CachedItems.Add(item);
               Model.Collection.Remove(item);
            }
         }
      }

      /// <summary>
      /// Processes the delete.
      /// </summary>
      /// <param name="arg">The argument.</param>
      private void DeleteExecute(object arg)
      {
         // Only blank or queued items are removed
         foreach (var item in SelectedItems.ToList())
         {
            // Deletion matches by Guid rather than by reference; break leaves the inner loop at
            // once because removing during foreach would otherwise invalidate the enumerator.
            foreach (var i in Model.Collection)
            {
               // The selected item's status decides, so Running, Completed, Repeat, Skipped and
               // Canceled items survive a delete even though DeleteCanExecute allows it.
               if (item.Status == SequenceStatus.Blank
                || item.Status == SequenceStatus.Queue)
               {
                  if (item.Guid.ToString() == i.Guid.ToString())
                  {
                     Model.Collection.Remove(i);
                     break;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Processes the start edit.
      /// </summary>
      /// <param name="arg">The argument.</param>
      private void StartEditExecute(object arg)
      {
         // While a cell is being edited, cut, copy and paste are disabled so clipboard keys act on
         // the editor and not on the sequence.
         CutCommand.Disable();
         CopyCommand.Disable();
         PasteCommand.Disable();
      }


      /// <summary>
      /// Processes the end edit.
      /// </summary>
      /// <param name="arg">The argument.</param>
      private void EndEditExecute(object arg)
      {
         CutCommand.Enable();
         CopyCommand.Enable();
         PasteCommand.Enable();
      }

      /// <summary>
      /// Process the indrementing foward fill.
      /// </summary>
      /// <param name="arg">The argument.</param>
      private void FillAndIncrementExecute(object arg)
      {
         // Counts only the filled items, so the first blank target gets 0, the next 1, and source
         // or non-blank rows leave no gaps in the numbering.
         var index = 0;

         foreach (var selectedItem in SelectedItems)
         {
            // The single cached item is the fill source; FillAndIncrementCanExecute guarantees
            // exactly one entry.
            var item = CachedItems[0];

            // Skip the source item from the copy
            if (item.Guid == selectedItem.Guid)
            {
               continue;
            }

            // Only Blank rows are filled; all other selected rows keep their content.
            if (selectedItem.Status == SequenceStatus.Blank)
            {
               IncrementItem(selectedItem, index);
               index++;
            }
         }

         // Clearing the cache disables both Fill and Paste until something is copied again.
         CachedItems.Clear();
      }

      /// <summary>
      /// Processes the insert.
      /// </summary>
      /// <param name="arg">The argument.</param>
      private void InsertExecute(object arg)
      {
         if (!SelectedItems.Any())
         {
            return;
         }

         // Only the first selected item counts here, whereas InsertCanExecute rejects the whole
         // selection if any item runs.
         if (IsItemRunning(SelectedItems[0]))
         {
            return;
         }

         var item = SelectedItems[0];
         // Nothing may be inserted before a completed item, so finished work stays contiguous at
         // the top.
         if (item.Status == SequenceStatus.Completed)
         {
            return;
         }

         // An index of -1 means the selection refers to an item no longer in the collection, for
         // example one that was just cut.
         var index = Model.Collection.ToList()
            .FindIndex(x => x.Guid == SelectedItems[0].Guid);

         if (index == -1)
         {
            return;
         }

         // Create a new item of the type of the model stored as type TItem and then add it to the collection.
         var newItem = BlankItemModel();
         // Inserting at the selected index pushes the selected item down, so the blank item lands
         // above it.
         Model.Collection.Insert(index, newItem);
      }

      /// <summary>
      /// Processes the paste.
      /// </summary>
      /// <param name="arg">The argument.</param>
      private void PasteExecute(object arg)
      {
         // Only Blank items are pasted into
         foreach (var item in SelectedItems)
         {
            // Each blank target gets its own PasteItem call; how the cached data is copied is left
            // to the derived class.
            if (item.Status == SequenceStatus.Blank)
            {
               PasteItem(item);
            }
         }

         // The cache is emptied after one paste, so each copy can be pasted only once.
         CachedItems.Clear();
      }
      #endregion

      /// <summary>
      /// Determines whether the item is running while a run is in progress.
      /// </summary>
      /// <param name="item">The item.</param>
      /// <returns>
      ///   <c>true</c> if [is item running] [the specified item]; otherwise, <c>false</c>.
      /// </returns>
      private bool IsItemRunning(TItem item)
      {
         // The Running status alone is not enough: without an active run, a stale Running item is
         // treated as editable.
         return IsRunInProgress && item.Status == SequenceStatus.Running;
      }

      /// <summary>
      /// Prepares a item that does not have any processing flags.The run time values and the status are reset.
      /// </summary>
      /// <param name="item">The item.</param>
      /// <param name="status">The status.</param>
      private void ResetItemAndStatus(TItem item, SequenceStatus status)
      {
         // The runtime values are cleared before ResetItem, so the derived reset sees an item that
         // already has its new status.
         item.StartTime = null;
         item.EndTime = null;
         item.Error = string.Empty;
         item.Status = status;
         item.IsEnabled = true;
         ResetItem(item);
      }

      /// <summary>
      /// Processes the increment item based on its description and the count
      /// </summary>
      /// <param name="item">The item.</param>
      /// <param name="count">The count.</param>
      protected abstract void IncrementItem(TItem item, int count);

      /// <summary>
      /// Processes the paste item on its description.
      /// </summary>
      /// <param name="item">The item.</param>
      protected abstract void PasteItem(TItem item);

      /// <summary>
      /// Processes the reset item to remove any processing values.
      /// </summary>
      /// <param name="item">The item.</param>
      protected abstract void ResetItem(TItem item);

      /// <summary>
      /// Creates an item for adding to the collection and returns any processing values as null.
      /// </summary>
      /// <returns></returns>
      protected abstract TItem BlankItemModel();

      /// <summary>
      /// Determines the next position based on the initial position, an increment count and the last valid position for an item.
      /// </summary>
      /// <param name="count">The count.</param>
      /// <param name="initialPosition">The initial position.</param>
      /// <param name="lastValidPosition">The last valid position.</param>
      /// <returns></returns>
      /// <example><![CDATA[var nextPosition = DetermineNextPosition(0, "1", 12); // nextPosition = "2"]]></example>
      /// <example><![CDATA[nextPosition = DetermineNextPosition(0, "11", 12); // nextPosition = "12"]]></example>
      /// <example><![CDATA[nextPosition = DetermineNextPosition(0, "12", 12); // nextPosition = "1"]]></example>
      protected string DetermineNextPosition(int count, string initialPosition, int lastValidPosition)
      {
         // Convert.ToInt32 throws on text that is not a number; a null string becomes 0, which
         // yields position 1 when count is 0.
         return DetermineNextPosition(count, Convert.ToInt32(initialPosition), lastValidPosition);
      }

      /// <summary>
      /// Determines the next position based on the initial position, an increment count and the tray size.
      /// </summary>
      /// <param name="count">The count.</param>
      /// <param name="initialPosition">The initial position.</param>
      /// <param name="lastValidPosition">The last valid position you can have.</param>
      /// <returns></returns>
      /// <example><![CDATA[var nextPosition = DetermineNextPosition(0, 1, 12); // nextPostion = "2"]]></example>
      /// <example><![CDATA[nextPosition = DetermineNextPosition(0, 11, 12); // nextPosition = "12"]]></example>
      /// <example><![CDATA[nextPosition = DetermineNextPosition(0, 12, 12); // nextPosition = "1"]]></example>
      protected string DetermineNextPosition(int count, int initialPosition, int lastValidPosition)
      {
         // Positions run from 1 to lastValidPosition and wrap around, e.g. count 2, initial 11,
         // last 12 gives (13 % 12) + 1 = 2; a lastValidPosition of 0 throws DivideByZeroException.
         return (((initialPosition) + count) % (lastValidPosition) + 1).ToString();
      }

      /// <summary>
      /// Handles the CollectionChanged event of the CachedItems control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
      private void CachedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         // Both commands depend on the cache contents, so any cache change must refresh them.
         FillAndIncrementCommand.RaiseCanExecuteChanged();
         PasteCommand.RaiseCanExecuteChanged();
      }

      /// <summary>
      /// Handles the CollectionChanged event of the SelectedItems control.
      /// </summary>
      /// <param name="sender">The source of the event.</param>
      /// <param name="e">The <see cref="NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
      private void SelectedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         // Cut, Delete and Insert depend on the selection, so they are refreshed on selection change.
         CutCommand.RaiseCanExecuteChanged();
         DeleteCommand.RaiseCanExecuteChanged();
         InsertCommand.RaiseCanExecuteChanged();
      }

      /// <summary>
      /// Subscribes to events used by this view model.
      /// </summary>
      private void SubscribeToEvents()
      {
         if (SelectedItems != null)
         {
            SelectedItems.CollectionChanged += SelectedItems_CollectionChanged;
         }
         if (CachedItems != null)
         {
            CachedItems.CollectionChanged += CachedItems_CollectionChanged;
         }
      }

      /// <summary>
      /// Unsubscribes from events.
      /// </summary>
      private void UnsubscribeFromEvents()
      {
         if (SelectedItems != null)
         {
            SelectedItems.CollectionChanged -= SelectedItems_CollectionChanged;
         }
         if (CachedItems != null)
         {
            CachedItems.CollectionChanged -= CachedItems_CollectionChanged;
         }
      }

      /// <summary>
      /// Releases unmanaged and - optionally - managed resources
      /// </summary>
      /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
      protected override void Dispose(bool disposing)
      {
         // The guard keeps handler removal to a single run, while base.Dispose is still called on
         // every call.
         if (!_Disposed)
         {
            if (disposing)
            {
               UnsubscribeFromEvents();
            }
            _Disposed = true;
         }

         base.Dispose(disposing);
      }
   }
}
