/*
 * Lets the user edit BPKManager.LoadedBPKs through a list box bound straight to it, so every
 * change here alters the search order. Buttons move the selected entry up or down by one slot, or
 * append a folder or a .bpk/.zip file. An appended entry comes last, which gives it the highest
 * priority. The Delete key removes the selected entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

public partial class frmBPKManager : Form
{
    public frmBPKManager()
    {
        InitializeComponent();

        // Binding to the BindingList makes the list box refresh by itself whenever the list
        // changes.
        lstBPKs.DataSource = BPKManager.LoadedBPKs;
    }

    private void cmdMoveUp_Click(object sender, EventArgs e)
    {
        if(lstBPKs.SelectedItem == null)
            return;

        string selected = lstBPKs.SelectedItem as string;
        // IndexOf finds the first equal string, so with duplicate paths the first copy moves.
        // Index 0 is already at the top.
        int i = BPKManager.LoadedBPKs.IndexOf(selected);
        if(i <= 0)
            return;

        // The entry is removed and then reinserted one slot earlier, and it is selected again
        // after the list changes.
        BPKManager.LoadedBPKs.RemoveAt(i);
        BPKManager.LoadedBPKs.Insert(i - 1, selected);
        lstBPKs.SelectedItem = selected;
    }

    private void cmdMoveDown_Click(object sender, EventArgs e)
    {
        if(lstBPKs.SelectedItem == null)
            return;

        string selected = lstBPKs.SelectedItem as string;
        int i = BPKManager.LoadedBPKs.IndexOf(selected);
        // The last entry cannot move any lower.
        if(i >= BPKManager.LoadedBPKs.Count - 1)
            return;

        BPKManager.LoadedBPKs.RemoveAt(i);
        BPKManager.LoadedBPKs.Insert(i + 1, selected);
        lstBPKs.SelectedItem = selected;
    }

    private void cmdAddFolder_Click(object sender, EventArgs e)
    {
        using(FolderBrowserDialog dialog = new FolderBrowserDialog())
        {
            // The dialog opens at the latest folder entry, or gets null when there is none.
            dialog.SelectedPath = BPKManager.FindLastPath();
            if(dialog.ShowDialog() == DialogResult.OK)
            {
                BPKManager.LoadedBPKs.Add(dialog.SelectedPath);
            }
        }
    }

    private void cmdAddBPK_Click(object sender, EventArgs e)
    {
        using(OpenFileDialog dialog = new OpenFileDialog())
        {
            dialog.Filter = "BPK Files (*.bpk, *.zip)|*.bpk;*.zip";

            if(dialog.ShowDialog() == DialogResult.OK)
            {
                BPKManager.LoadedBPKs.Add(dialog.FileName);
            }
        }
    }

    private void lstBPKs_KeyDown(object sender, KeyEventArgs e)
    {
        // Remove deletes the first entry equal to the selected string.
        if(e.KeyCode == Keys.Delete && lstBPKs.SelectedItem != null)
            BPKManager.LoadedBPKs.Remove(lstBPKs.SelectedItem as string);
    }
}
