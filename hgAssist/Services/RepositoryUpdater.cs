/*
 * Refreshes repositories from a shared collection on a one-minute timer, running each repository's
 * summary on its own task, with at most five running at once. Each tick, and each repository added
 * to the collection, selects only the repositories that are outdated by the configured interval,
 * while UpdateNow selects all of them. None of these calls does anything until Enable has started
 * the timer. A running-task counter goes up by the batch size before the tasks start and down as
 * each task finishes, and when it reaches zero the check count grows and AfterTasksDone fires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models;
using System.Timers;
using Timer = System.Timers.Timer;
using System.Threading;
using System.Threading.Tasks;

namespace hgAssist.Services
{
    class RepositoryUpdater
    {
        private Timer _tmrUpdateTimer;
        /// <summary>
        /// Passed to GetOutdatedRepositories as the staleness threshold, while the timer keeps
        /// ticking every minute whatever this value is.
        /// </summary>
        private int _interval = 5;
        private int _numberOfChecks;

        /// <summary>
        /// Caps concurrent summaries at five, and further tasks block in Wait until a slot frees.
        /// </summary>
        private SemaphoreSlim _semParallelUpdates = new SemaphoreSlim(5);
        private int _runningTasksCount;
        private bool _exactValues;
        private IRepositoryCollection _repositoryCollection;
        public event EventHandler AfterTasksDone;
        public event EventHandler BeforeTask;


        public RepositoryUpdater(IRepositoryCollection repositoryCollection)
        {
            _tmrUpdateTimer = new Timer();
            _tmrUpdateTimer.Elapsed += (s, e) =>
            {
                StartTasks();
            };
            _repositoryCollection = repositoryCollection;
            _repositoryCollection.RepositoryAdded += (sender, e) =>  Update();
        }

        public void SetInterval(int interval)
        {
            _interval = interval;
        }

        public void SetExactValuesFlag(bool exact)
        {
            _exactValues = exact;
        }

        public void Update()
        {
            if (_tmrUpdateTimer.Enabled)
            {
                StartTasks();
            }
        }

        public void UpdateNow()
        {
            if (_tmrUpdateTimer.Enabled)
            {
                StartTasks(true);
            }
        }

        public void Enable()
        {
            _tmrUpdateTimer.Interval = 60 * 1000;
            _tmrUpdateTimer.Enabled = true;
        }

        

        public void Disable()
        {
            _tmrUpdateTimer.Enabled = false;
        }

        public int GetNumberOfChecks()
        {
            return _numberOfChecks;
        }

        public void ResetNumberOfChecks()
        {
            _numberOfChecks = 0;
        }

        private void StartTasks(bool everyRepo = false)
        {
            List<KeyValuePair<string, Repository>> reposToUpdate;
            if (everyRepo)
            {
                reposToUpdate = _repositoryCollection.GetAllRepositories().ToList();
            }
            else
            {
                reposToUpdate = _repositoryCollection.GetOutdatedRepositories(_interval);
            }

            // The whole batch is counted before any task starts, so an early finisher cannot drop
            // the counter to zero while others are still queued. An empty batch adds zero and
            // starts no task, so no done event fires for it.
            Interlocked.Add(ref _runningTasksCount, reposToUpdate.Count);
            reposToUpdate.ForEach(i => Task.Factory.StartNew(() => UpdateRepo(i.Value)));
        }

        private void UpdateRepo(Repository repo)
        {
            _semParallelUpdates.Wait();
            try
            {
                repo.Error = "";
                repo.LastUpdate = DateTime.Now;
                OnTaskStarting(repo);
                // Exceptions, including any thrown by BeforeTask handlers, are stored in
                // repo.Error instead of propagating. The finally block frees the semaphore slot
                // even when a repository fails.
                repo.Summary(_exactValues);
            }
            catch (Exception ex)
            {
                repo.Error = ex.Message;
            }
            finally
            {
                this._semParallelUpdates.Release();
            }
            
            // Overlapping batches share this counter, so the done event fires only once every task
            // from all of them has finished.
            if (Interlocked.Decrement(ref _runningTasksCount) == 0)
            {
                OnTasksDone();
            }
        }

        private void OnTasksDone()
        {
            _numberOfChecks++;
            if (this.AfterTasksDone != null)
            {
                AfterTasksDone(this, null);
            }
        }

        private void OnTaskStarting(Repository repo)
        {
            if (BeforeTask != null)
            {
                BeforeTask(this, new RepostioryEventArgs(repo));
            }
        }
    }
}
