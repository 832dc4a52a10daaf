/*
 * Switches the setup program into deploy mode and trims the domain data files under the service
 * folder to match, and it also handles form loading, a link to the reports program and disposal.
 * ChangeToDeployMode saves the new installer mode first, then reads two XML tables, removes one
 * domain's rows from the old table, rewrites or deletes the files, and deletes several more. When
 * the form is shown from the demo, a background worker loads service details while a progress
 * dialog is displayed, and that dialog closes when the worker finishes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Diagnostics;
using ValriRix;
using System.Security.Principal;
using System.Runtime.CompilerServices;
using LogonCommonLibrary;
using ADLibrary;

using Validation.Windows;
using System.Collections.Generic;



namespace Setup
{
    public partial class Form1 : ValriRix.FormBase
    {
        /// <summary>
        /// Change the db to deploy mode
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ChangeToDeployMode()
        {
            InstallerMode im = new InstallerMode();
            DataSet ds2 = new DataSet();
            DataTable dtNew, dtOld;
            DataTable dtAdserverNew;

            // The mode is saved before any file check, so it persists even when the early return
            // below is taken.
            im.Mode = ResourceStrings.StringLookup.GetString(21098);
            im.Save();

            // If this file is missing, nothing else is read, rewritten or deleted.
            if (!File.Exists(Path.Combine(FormDemo.serviceExePath, ResourceStrings.StringLookup.GetString(21122), ResourceStrings.StringLookup.GetString(21154))))
                return;

            // Only the first table of each XML file is used.
            ds2.ReadXml(Path.Combine(FormDemo.serviceExePath, ResourceStrings.StringLookup.GetString(21178), ResourceStrings.StringLookup.GetString(21210)));
            dtNew = ds2.Tables[0];

            ds2 = new DataSet();
            ds2.ReadXml(Path.Combine(FormDemo.serviceExePath, ResourceStrings.StringLookup.GetString(21234), ResourceStrings.StringLookup.GetString(21266)));
            dtOld = ds2.Tables[0];

            // A copy of the old table with the same columns and rows is built so the inner loop
            // can enumerate the copy while rows are removed from dtOld itself.
            dtAdserverNew = new DataTable();
            foreach (DataColumn dc in dtOld.Columns)
                dtAdserverNew.Columns.Add(dc.ColumnName, dc.DataType);

            foreach (DataRow dr in dtOld.Rows)
            {
                dtAdserverNew.ImportRow(dr);
            }

            try
            {
                // More than one new row means the tables are trimmed and written back; exactly one
                // means two files are deleted instead; zero rows skips both branches.
                if (dtNew.Rows.Count > 1)
                {
                    // In effect this finds the first new row with no password, or simply the first
                    // row when the Password column is absent, and removes it and every old row
                    // sharing its DomainID.
                    foreach (DataRow dr in dtNew.Rows)
                    {
                        int index = 0;
                        // index tracks the matching position in dtOld and advances only when a row
                        // is kept, because a removal shifts the next row into the same slot.
                        // Example: old rows A, B, C with B matching gives A kept (index 1), B
                        // removed at 1, then C checked at 1.
                        foreach (DataRow drAdserver in dtAdserverNew.Rows)
                        {
                            if (drAdserver[DBVariables.DomainID].ToString() == dr[DBVariables.DomainID].ToString()
                                && (!dtNew.Columns.Contains(DBVariables.Password)
                                    || string.IsNullOrEmpty(dr[DBVariables.Password].ToString())
                                    || dr[DBVariables.Password] == null))
                            {
                                dtOld.Rows.RemoveAt(index);
                            }
                            else
                            {
                                index++;
                            }
                        }

                        // The Contains check comes first so the row is never indexed by a missing
                        // Password column.
                        if (!dtNew.Columns.Contains(DBVariables.Password)
                            || string.IsNullOrEmpty(dr[DBVariables.Password].ToString())
                            || dr[DBVariables.Password] == null)
                        {
                            // The loop breaks right after the removal, because the row collection
                            // being enumerated has just changed.
                            dtNew.Rows.Remove(dr);
                            break;
                        }
                    }

                    dtOld.WriteXml(Path.Combine(FormDemo.serviceExePath, ResourceStrings.StringLookup.GetString(21300), ResourceStrings.StringLookup.GetString(21332)));
                    dtNew.WriteXml(Path.Combine(FormDemo.serviceExePath, ResourceStrings.StringLookup.GetString(21366), ResourceStrings.StringLookup.GetString(21398)));
                }
                else if (dtNew.Rows.Count > 0)
                {
                    File.Delete(Path.Combine(FormDemo.serviceExePath, ResourceStrings.StringLookup.GetString(21422), ResourceStrings.StringLookup.GetString(21454)));
                    File.Delete(Path.Combine(FormDemo.serviceExePath, ResourceStrings.StringLookup.GetString(21478), ResourceStrings.StringLookup.GetString(21510)));
                }

                // These five deletions run whatever the row count was, but they are skipped if an
                // earlier step throws.
                File.Delete(Path.Combine(FormDemo.serviceExePath, ResourceStrings.StringLookup.GetString(21544), ResourceStrings.StringLookup.GetString(21576)));
                File.Delete(Path.Combine(FormDemo.serviceExePath, ResourceStrings.StringLookup.GetString(21612), ResourceStrings.StringLookup.GetString(21644)));
                File.Delete(Path.Combine(FormDemo.serviceExePath, ResourceStrings.StringLookup.GetString(21672), ResourceStrings.StringLookup.GetString(21704)));
                File.Delete(Path.Combine(FormDemo.serviceExePath, ResourceStrings.StringLookup.GetString(21738), ResourceStrings.StringLookup.GetString(21770)));
                File.Delete(Path.Combine(FormDemo.serviceExePath, ResourceStrings.StringLookup.GetString(21818), ResourceStrings.StringLookup.GetString(21850)));
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the caller carries on.
                ex.LogError();
            }
        }

        /// <summary>
        /// On shown of the form
        /// </summary>
        /// 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form1_Shown(object sender, System.EventArgs e)
        {
            // Loading only happens when the form was opened from the demo.
            if (_fromDemo)
            {
                formProgress = new FormProgress("Loading Variables", false);
                bgwLoad.RunWorkerAsync();
                ShowChildDialog(this, formProgress);
            }
        }

        /// <summary>
        /// Runs the background process
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bgwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            // Invoke runs the handler on the form's thread, and the worker waits until it returns
            // before completing.
            this.Invoke(new EventHandler(this.OnLoadServiceDetailsRequested));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bgwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closes the progress dialog that was opened when loading started.
            formProgress.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void lnkReportConsole_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Starts the reports executable from the Windows executable folder.
            System.Diagnostics.Process.Start(Path.Combine(FormDemo.windowsExePath, "ADAuditReports.exe"));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
