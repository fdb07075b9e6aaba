// Stand-in for the OpenTK.GLControl package (served by no registry here): the GLControl that WizEd's
// frmRenderWindow and ObjInfoEditor's frmAnimEdit draw on, with only the members they call. Under Mono
// it builds an OpenTK GraphicsContext on its own X11 window, reached through XplatUIX11's static fields.
using System;
using System.Reflection;
using System.Windows.Forms;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace OpenTK
{
	public class GLControl : UserControl
	{
		private readonly GraphicsMode _mode;
		private IGraphicsContext _context;
		private IWindowInfo _windowInfo;
		private bool _vsync;

		public GLControl() : this(GraphicsMode.Default) { }

		public GLControl(GraphicsMode mode)
		{
			_mode = mode;
			// GL paints every pixel; an erase by WinForms would only flicker.
			SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
		}

		public bool VSync
		{
			get { return _vsync; }
			set
			{
				_vsync = value;
				if (_context != null) _context.SwapInterval = value ? 1 : 0;
			}
		}

		public void MakeCurrent() { _context?.MakeCurrent(_windowInfo); }

		public void SwapBuffers() { _context?.SwapBuffers(); }

		protected override void OnHandleCreated(EventArgs e)
		{
			Type x11 = Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms", true);
			Func<string, object> field = name => x11.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
			_windowInfo = Utilities.CreateX11WindowInfo((IntPtr)field("DisplayHandle"), (int)field("ScreenNo"), Handle, (IntPtr)field("RootWindow"), IntPtr.Zero);
			_context = new GraphicsContext(_mode, _windowInfo);
			_context.MakeCurrent(_windowInfo);
			((IGraphicsContextInternal)_context).LoadAll();
			VSync = _vsync;
			base.OnHandleCreated(e);
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			_context?.Dispose();
			_context = null;
			_windowInfo?.Dispose();
			_windowInfo = null;
			base.OnHandleDestroyed(e);
		}

		protected override void OnPaintBackground(PaintEventArgs e) { }

		// The forms call GL in these handlers without MakeCurrent, and picking reads the GL matrices.
		protected override void OnResize(EventArgs e)
		{
			_context?.Update(_windowInfo);
			MakeCurrent();
			base.OnResize(e);
		}

		protected override void OnPaint(PaintEventArgs e) { MakeCurrent(); base.OnPaint(e); }
		// A press takes the keyboard focus, as the real control's does: the views learn Shift and Ctrl from its key events.
		protected override void OnMouseDown(MouseEventArgs e) { MakeCurrent(); Focus(); base.OnMouseDown(e); }
		protected override void OnMouseMove(MouseEventArgs e) { MakeCurrent(); base.OnMouseMove(e); }
		protected override void OnMouseUp(MouseEventArgs e) { MakeCurrent(); base.OnMouseUp(e); }
	}
}
