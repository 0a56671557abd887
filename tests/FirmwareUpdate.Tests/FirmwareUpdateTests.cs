using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using cyleDex2FirmwareUpdate;
using cyleDex2FirmwareUpdate.Messages;
using cyleDex2FirmwareUpdate.Services;
using cyleDex2FirmwareUpdate.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using log4net;
using Xunit;

namespace FirmwareUpdate.Tests
{
	/// <summary>
	/// 061's main window view model and firmware update service, joined as Bootstrapper joins them,
	/// programming the native Flash Magic stand-in (libFlashMagicARM.so). The "COM port" is a file,
	/// which the stand-in opens (Mono's SerialPort.GetPortNames lists only real devices).
	/// </summary>
	public class FirmwareUpdateTests : IDisposable
	{
		// Sixteen bytes at 0, four at 0x10, end of file.
		private static readonly string[] HexLines =
		{
			":10000000000102030405060708090A0B0C0D0E0F78",
			":04001000DEADBEEFB4",
			":00000001FF",
		};

		private readonly string m_port = Path.GetTempFileName();
		private readonly string m_hex = Path.GetTempFileName() + ".hex";
		private readonly List<string> m_status = new List<string>();
		private readonly UiThread m_ui = new UiThread();
		private IMainWindowViewModel m_vm;

		public FirmwareUpdateTests()
		{
			File.WriteAllLines(m_hex, HexLines);
			Messenger.Default.Register<ProgrammingStatusChangeMessage>(this, msg => m_status.Add(msg.Content));
			m_vm = m_ui.Run(() =>
			{
				// Bootstrapper's registrations, built by hand: its container method names MainWindow,
				// and Mono has no PresentationFramework to load it. Then what MainWindow does.
				var service = new FirmwareUpdateService(LogManager.GetLogger(typeof(FirmwareUpdateService)), Messenger.Default);
				var vm = new MainWindowViewModel(Messenger.Default, service);
				DispatcherHelper.Reset();
				DispatcherHelper.Initialize();
				return vm;
			});
		}

		public void Dispose()
		{
			m_ui.Run(() => { m_vm.Cleanup(); return 0; });
			Messenger.Default.Unregister(this);
			m_ui.Dispose();
			File.Delete(m_port);
			File.Delete(m_hex);
		}

		/// <summary>Executes Program, then reads the view model once the run queued behind it has ended.</summary>
		private bool Program()
		{
			bool busyDuringRun = m_ui.Run(() =>
			{
				m_vm.ProgramCommand.Execute(null);
				return m_vm.IsProgramming && !m_vm.ProgramCommand.CanExecute(null) && !m_vm.CloseCommand.CanExecute(null);
			});
			Assert.False(m_ui.Run(() => m_vm.IsProgramming));
			return busyDuringRun;
		}

		[Fact]
		public void BrowseAndProgram_ConnectsErasesProgramsVerifiesDisconnects_ThenCloses()
		{
			// Browse: MainWindow answers the request with its file dialog; here the chosen file is sent back.
			Messenger.Default.Register<NotificationMessage>(this, msg =>
			{
				if (msg.Notification == NotificationMessages.REQUEST_FIRMWARE_FILENAME)
					Messenger.Default.Send(new OpenFileMessage(m_hex));
			});
			Assert.Contains(115200, m_vm.BaudRateList);
			m_ui.Run(() =>
			{
				Assert.False(m_vm.ProgramCommand.CanExecute(null));
				m_vm.BrowseCommand.Execute(null);
				m_vm.CommPort = m_port;
				m_vm.BaudRate = 57600;
				return 0;
			});
			Assert.Equal(m_hex, m_vm.Filename);
			Assert.True(m_vm.ProgramCommand.CanExecute(null));

			Assert.True(Program());

			Assert.Equal("Device programmed successfully.", m_vm.Status);
			Assert.Equal(new[] { "Trying to connect to device...", "Connected at 57600 baud", "Device Erased...",
				"Programming Complete, Verifying...", "Verification Complete..." },
				m_status.FindAll(s => !s.Contains("block")));
			Assert.Contains("Erasing block: 0", m_status);
			Assert.Contains("Programming block: 0", m_status);
			Assert.Contains("Verifying block: 0", m_status);
			Assert.True(m_vm.CloseCommand.CanExecute(null));

			bool closed = false;
			m_vm.RequestClose += () => closed = true;
			m_vm.CloseCommand.Execute(null);
			Assert.True(closed);
		}

		[Fact]
		public void Program_WithAPortThatCannotOpen_ReportsTheFailureAndEnablesProgramAgain()
		{
			m_vm.CommPort = m_port + ".missing";
			m_vm.Filename = m_hex;

			Assert.True(Program());

			Assert.Equal(new[] { "Trying to connect to device...",
				"Unable to connect to the device. Check for proper COM Port and USB cable per documentation." }, m_status);
			Assert.Equal("Device programming error. Check for proper COM Port and USB cable per documentation.", m_vm.Status);
			Assert.True(m_vm.ProgramCommand.CanExecute(null));
			Assert.True(m_vm.CloseCommand.CanExecute(null));
		}

		/// <summary>
		/// One thread standing in for the WPF UI thread, as a task scheduler. The view model's
		/// Task.Factory.StartNew runs on TaskScheduler.Current, so the service runs here too, queued
		/// after the command: DispatcherHelper.CheckBeginInvokeOnUI then calls straight through, since
		/// Mono's Dispatcher.BeginInvoke(Delegate, object[]) that it uses from other threads throws
		/// NotImplementedException.
		/// </summary>
		private sealed class UiThread : TaskScheduler, IDisposable
		{
			private readonly BlockingCollection<Task> m_queue = new BlockingCollection<Task>();
			private readonly Thread m_thread;

			public UiThread()
			{
				m_thread = new Thread(() => { foreach (var task in m_queue.GetConsumingEnumerable()) TryExecuteTask(task); });
				m_thread.IsBackground = true;
				m_thread.Start();
			}

			public T Run<T>(Func<T> body)
			{
				var task = Task.Factory.StartNew(body, CancellationToken.None, TaskCreationOptions.None, this);
				Assert.True(task.Wait(TimeSpan.FromSeconds(30)), "UI thread timed out");
				return task.Result;
			}

			protected override void QueueTask(Task task) => m_queue.Add(task);

			protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) => false;

			protected override IEnumerable<Task> GetScheduledTasks() => m_queue.ToArray();

			public void Dispose() => m_queue.CompleteAdding();
		}
	}
}
