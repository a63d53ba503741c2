using System;

namespace FENNORIO.Controls
{
   public class ColorPicker : global::System.Windows.Forms.UserControl, global::System.ComponentModel.ISupportInitialize
   {
      private EventHandler colorChanged;
      public event EventHandler ColorChanged
      {
         add
         {
            EventHandler current = colorChanged;
            EventHandler previous;
            do
            {
               previous = current;
               EventHandler combined = (EventHandler)System.Delegate.Combine(previous, value);
               current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref colorChanged, combined, previous);
            } while (current != previous);
         }
         remove
         {
            EventHandler current = colorChanged;
            EventHandler previous;
            do
            {
               previous = current;
               EventHandler removed = (EventHandler)System.Delegate.Remove(previous, value);
               current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref colorChanged, removed, previous);
            } while (current != previous);
         }
      }

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      global::System.Windows.Forms.ColorDialog colorDialog = new global::System.Windows.Forms.ColorDialog();
      public ColorPicker()
      {
         this.InitializeComponent();
         this.Click += ColorPicker_Click;
      }

      void ColorPicker_Click(object sender, EventArgs e)
      {
         this.colorDialog.Color = this.Color;
         if (this.colorDialog.ShowDialog() == global::System.Windows.Forms.DialogResult.OK)
         {
            this.Color = this.colorDialog.Color;
         }
      }

      public global::System.Drawing.Color Color
      {
         get{return this.BackColor;}
         set
         {
            if (this.Color != value)
            {
               this.BackColor = value;
               this.OnColorChanged();
            }
         }
      }

      protected virtual void OnColorChanged()
      {
         if (colorChanged != null) colorChanged(this, EventArgs.Empty);
      }

      #region ISupportInitialize Members

      public void BeginInit()
      {
      }

      public void EndInit()
      {
      }

      #endregion

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.SuspendLayout();
         // 
         // ColorPicker
         // 
         this.AutoScaleDimensions = new global::System.Drawing.SizeF(8F, 16F);
         this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
         this.Name = "ColorPicker";
         this.Size = new global::System.Drawing.Size(69, 33);
         this.ResumeLayout(false);
      }

      #endregion
   }
}
