/*
 * Runs one scheduled SFTP agent task and reports success as a bool, while any failure text is left
 * in the task's ErrorMessage. DoAction turns away a null task or one without a ScheduleItemID.
 * CreateTaskExecutor then picks a sending or receiving executor from the transfer direction. The
 * executor's ExecuteTask passes two configuration skip switches and a license check before calling
 * the subclass's DoTransfer, which hands the task to TransferDanych.WysylkaDanych or
 * TransferDanych.OdbiorDanych.
 */
using System;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers.XmlParsing;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers
{
    public static class ServiceAction
    {
        public static bool DoAction(SFTPServiceAgentTask task)
        {
            // Stays false on every path that does not finish a transfer: a null task, a missing
            // ScheduleItemID, an unknown direction, a skip switch, a license message or an
            // exception.
            bool allSuccess = false;

            BaseSFTPServiceAgentTaskExecutor executor;
            if (task != null && task.ScheduleItemID.HasValue)
            {
                try
                {
                    // ExecuteTask catches exceptions from its own body, so this handler is reached
                    // by failures outside it, such as those raised while creating the executor.
                    executor = CreateTaskExecutor(task);
                    // A null executor means the direction ID was not recognised;
                    // CreateTaskExecutor has already written the message, and the result stays
                    // false.
                    if (executor != null)
                    {
                        allSuccess = executor.ExecuteTask();
                    }
                }
                catch (Exception exception)
                {
                    task.ErrorMessage = exception.Message.ToString();
                }
            }

            return allSuccess;
        }

        private static BaseSFTPServiceAgentTaskExecutor CreateTaskExecutor(SFTPServiceAgentTask task)
        {
            BaseSFTPServiceAgentTaskExecutor executor = null;
            switch (task.DataTransferDirectionID)
            {
                // ToPrimaries sends data out through WysylkaDanych; ToSecondaries receives data
                // through OdbiorDanych.
                case (int)EnumDataTransferDirection.ToPrimaries:
                    executor = new SendSFTPServiceAgentTaskExecutor(task);
                    break;
                case (int)EnumDataTransferDirection.ToSecondaries:
                    executor = new RecvSFTPServiceAgentTaskExecutor(task);
                    break;
                default:
                    // The message embeds the unmatched ID, no executor is built, and DoAction
                    // returns false.
                    task.ErrorMessage = String.Format("Nieoczekiwana wartość ID kierunku transferu [{0}].", task.DataTransferDirectionID);
                    break;
            }

            return executor;
        }

        private abstract class BaseSFTPServiceAgentTaskExecutor
        {
            private SFTPServiceAgentTask _Task { get; set; }
            protected SFTPServiceAgentTask Task
            {
                get
                {
                    return this._Task;
                }
                private set
                {
                    this._Task = value;
                }
            }

            public BaseSFTPServiceAgentTaskExecutor(SFTPServiceAgentTask task)
            {
                this.Task = task;
            }

            public bool ExecuteTask()
            {
                bool success = false;

                try
                {
                    // Checked first: when this switch is set, the task gets an explanatory message
                    // and returns false without checking the license or touching any data.
                    if (PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching.AdvancedOption.SFTPServiceAgentOption.PominRealizacjeZadania)
                    {
                        Task.ErrorMessage = "Testowo pominięto realizację zadania (konfiguracja AdvancedOption.SFTPServiceAgentOption.PominRealizacjeZadania).";
                    }
                    else
                    {
                        // The license check result replaces whatever ErrorMessage held before; a
                        // null or empty result means the task may go on.
                        Task.ErrorMessage = LicenseStatusMessages.GetLicenseStatusErrorMessageForTask(Task);
                        if (String.IsNullOrEmpty(Task.ErrorMessage))
                        {
                            // This second switch lets the license check run but still stops before
                            // any transfer, again returning false.
                            if (PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching.AdvancedOption.SFTPServiceAgentOption.PominRealizacjeZadaniaPoSprawdzeniuStatusuLicencji)
                            {
                                Task.ErrorMessage = "Testowo pominięto realizację zadania po sprawdzeniu statusu licencji (konfiguracja AdvancedOption.SFTPServiceAgentOption.PominRealizacjeZadaniaPoSprawdzeniuStatusuLicencji).";
                            }
                            else
                            {
                                DoTransfer();
                                // Success is set only after DoTransfer returns normally; a
                                // transfer that throws leaves it false, with the exception message
                                // in ErrorMessage.
                                success = true;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    Task.ErrorMessage = exception.Message.ToString();
                }

                return success;
            }

            /// <summary>
            /// Implementations perform the whole transfer and must report failure by throwing,
            /// because ExecuteTask treats a normal return as success.
            /// </summary>
            protected abstract void DoTransfer();
        }

        private class SendSFTPServiceAgentTaskExecutor : BaseSFTPServiceAgentTaskExecutor
        {
            public SendSFTPServiceAgentTaskExecutor(SFTPServiceAgentTask task)
                : base(task)
            {

            }

            protected override void DoTransfer()
            {
                PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers.TransferDanych.WysylkaDanych(this.Task);
            }
        }

        private class RecvSFTPServiceAgentTaskExecutor : BaseSFTPServiceAgentTaskExecutor
        {
            public RecvSFTPServiceAgentTaskExecutor(SFTPServiceAgentTask task)
                : base(task)
            {

            }

            protected override void DoTransfer()
            {
                PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers.TransferDanych.OdbiorDanych(this.Task);
            }
        }
    }
}
