/*
 * Links the desktop trainer to a companion app through one shared session object. RefreshUniqueId
 * puts a five-digit pairing code in UniqueID, ConnectAsync registers the game with the server and
 * opens the primary channel, and SyncDataAsync uploads game data, opens the secondary channel and
 * sets Connected from the send result. The event methods serialize flat string dictionaries that
 * share the clientuid, appunid, gameid and gamename fields and send them over the secondary
 * channel. RefreshData starts a loop that re-uploads the game record every 30 seconds while
 * Connected holds. Disconnect clears Connected, notifies the server and stops both listeners.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;

namespace App
{
	internal sealed class TrainerSession : NotifyingModel
	{
		private string uniqueId;

		private bool connected;

		private bool isConnecting;

		/// <summary>
		/// Created on the first read of Instance and reused after that.
		/// </summary>
		private static TrainerSession instance;

		/// <summary>
		/// The game ID, JSON and record helpers read the trainer through this host.
		/// </summary>
		internal TrainerPageViewModel gameHost;

		public string UniqueID
		{
			get
			{
				return this.uniqueId;
			}
			set
			{
				if (value == this.uniqueId)
				{
				}
				else
				{
					this.uniqueId = value;
					this.OnPropertyChanged("UniqueID");
				}
			}
		}

		/// <summary>
		/// Each read builds a new command, which is enabled only when the session is neither
		/// connected nor connecting.
		/// </summary>
		public RelayCommand RefreshUniqueIDCommand
		{
			get
			{
				Action<object> execute = this.RefreshUniqueId;
				Predicate<object> canExecute = CanRefreshUniqueId;
				return new RelayCommand(execute, canExecute);
			}
		}

		public RelayCommand ConnectCommand
		{
			get
			{
				Action<object> execute = this.Connect;
				Predicate<object> canExecute = CanConnect;
				return new RelayCommand(execute, canExecute);
			}
		}

		internal string GetProfileId()
		{
			return ImageService.GetSession().Id.ToString();
		}

		internal string GetTrainerVersion()
		{
			// Returns the trainer's GetGameId as text, or an empty string when there is no host or
			// trainer; this value also fills the "gamename" message field.
			return this.gameHost?.Trainer?.GetGameId().ToString() ?? string.Empty;
		}

		public bool Connected
		{
			get
			{
				return this.connected;
			}
			set
			{
				if (value == this.connected)
				{
					return;
				}
				this.connected = value;
				// With the setting on, hotkeys are muted when the session connects and unmuted
				// when it disconnects, and only when the value actually changes.
				if (UserSettings.Instance.MobileAppDisableHotkeys && this.gameHost != null)
				{
					this.gameHost.HotkeysMuted = value;
				}
				this.OnPropertyChanged("Connected");
			}
		}

		public bool IsConnecting
		{
			get
			{
				return this.isConnecting;
			}
			set
			{
				if (value == this.isConnecting)
				{
				}
				else
				{
					this.isConnecting = value;
					this.OnPropertyChanged("IsConnecting");
				}
			}
		}

		public static TrainerSession Instance
		{
			get
			{
				TrainerSession session = TrainerSession.instance;
				if (session == null)
				{
					session = new TrainerSession();
					TrainerSession.instance = session;
				}
				return session;
			}
		}

		private string GetTrainerJson()
		{
			return this.gameHost?.SerializeToJson() ?? string.Empty;
		}

		private async Task ConnectAsync()
		{
			IsConnecting = true;
			try
			{
				// GetProfileId must parse as an int; otherwise int.Parse throws and the catch
				// shows its message.
				await ApiClient.SendRecordAsync(int.Parse(GetProfileId()), BuildRecordJson());
				string message = JsonSerializer.Serialize(new Dictionary<string, string>
				{
					{ "type", "connect" },
					{ "clientuid", UniqueID },
					{ "appunid", "c4bde6fe-debd-435c-826b-4c73293926a2" },
					{ "gameid", GetProfileId() }
				});
				PrimaryListener.StartPrimaryListener();
				bool sent = await PrimaryListener.SendToPrimaryAsync(message);
				// A successful send clears IsConnecting; a failed send leaves it set, and an
				// exception caught below clears it.
				IsConnecting = !sent;
			}
			catch (Exception ex)
			{
				IsConnecting = false;
				Dialogs.ShowMessage(ex.Message, "Error");
			}
		}

		private string BuildRecordJson()
		{
			string result;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				// Writes {"gameId":n,"consoleStateData":[{"gameTitle":...,"gameHash":...}]}; for
				// example, profile ID "42" gives "gameId":42.
				Utf8JsonWriter utf8JsonWriter = new Utf8JsonWriter(memoryStream, default);
				utf8JsonWriter.WriteStartObject();
				utf8JsonWriter.WriteNumber("gameId", int.Parse(GetProfileId()));
				utf8JsonWriter.WriteStartArray("consoleStateData");
				utf8JsonWriter.WriteStartObject();
				utf8JsonWriter.WriteString("gameTitle", gameHost.Trainer.GameTitle);
				utf8JsonWriter.WriteNumber("gameHash", gameHost.Trainer.GetGameId());
				utf8JsonWriter.WriteEndObject();
				utf8JsonWriter.WriteEndArray();
				utf8JsonWriter.WriteEndObject();
				// Flush must run before ToArray, or the buffered bytes would not yet be in the
				// stream.
				utf8JsonWriter.Flush();
				result = Encoding.UTF8.GetString(memoryStream.ToArray());
			}
			return result;
		}

		internal async Task SyncDataAsync()
		{
			if (string.IsNullOrEmpty(UniqueID))
			{
				Dialogs.ShowMessage("Please generate a connection code first.", string.Empty);
				return;
			}
			try
			{
				await ApiClient.SendGameRecordAsync(UniqueID, GetProfileId(), GetTrainerVersion(), GetTrainerJson());
				Dictionary<string, string> dictionary = new Dictionary<string, string>
				{
					{ "type", "sync" },
					{ "clientuid", UniqueID },
					{ "appunid", "c4bde6fe-debd-435c-826b-4c73293926a2" },
					{ "gameid", GetProfileId() },
					{ "gamename", GetTrainerVersion() }
				};
				string message = JsonSerializer.Serialize(dictionary);
				PrimaryListener.StartSecondaryListener();
				// The send happens two seconds after the listener starts, and its result becomes
				// Connected, which can switch hotkey muting.
				await Task.Delay(2000);
				Connected = await PrimaryListener.SendToSecondaryAsync(message);
			}
			catch (Exception ex)
			{
				Dialogs.ShowMessage(ex.ToString(), "Error");
			}
		}

		public RelayCommand SendTrainerStartedMessageCommand => new RelayCommand((object p0) => SendTrainerStarted(p0), null);

		public void SendConnectionEvent(bool info)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ "type", "attempt" },
				{ "clientuid", UniqueID },
				{ "appunid", "c4bde6fe-debd-435c-826b-4c73293926a2" },
				{
					"gameid",
					GetProfileId()
				},
				{
					"gamename",
					GetTrainerVersion()
				},
				{
					"logging",
					info ? "true" : "false"
				}
			};
			// Neither send is awaited, so the method returns before either finishes.
			PrimaryListener.SendToSecondaryAsync(JsonSerializer.Serialize(dictionary));
			ApiClient.SendActivationAsync(UniqueID, GetProfileId(), GetTrainerVersion(), info);
		}

		public void SendDiagnosticEvent(string cmd, bool info)
		{
			Dictionary<string, string> content = new Dictionary<string, string>
			{
				{ "type", "command" },
				{ "clientuid", UniqueID },
				{ "appunid", "c4bde6fe-debd-435c-826b-4c73293926a2" },
				{ "gameid", GetProfileId() },
				{ "gamename", GetTrainerVersion() },
				{ "command", $"{cmd}|{(info ? "1" : "0")}" }
			};
			PrimaryListener.SendToSecondaryAsync(JsonSerializer.Serialize(content));
		}

		public RelayCommand RefreshDataCommand
		{
			get
			{
				return new RelayCommand((object p0) => RefreshData(p0), null);
			}
		}

		private async void RefreshLoop()
		{
			// Connected is checked only between full 30-second waits, and the record is sent after
			// a wait without checking again.
			while (Connected)
			{
				for (int remaining = 30; remaining > 0; remaining--)
				{
					await Task.Delay(1000);
				}
				// The loop runs on the thread pool through Task.Run, so the send is marshalled to
				// the UI dispatcher.
				Application.Current.Dispatcher.Invoke(new Action(SendGameRecord));
			}
		}

		public void CheckConnected()
		{
			bool connected = this.Connected;
		}

		public void Disconnect()
		{
			// The early return means the server notice and listener shutdown happen once for each
			// connection.
			if (!this.Connected)
			{
				return;
			}
			this.Connected = false;
			ApiClient.SendDictionary(UniqueID, GetProfileId(), GetTrainerVersion());
			PrimaryListener.StopListeners();
		}

		private void RefreshUniqueId(object param0)
		{
			// The upper bound is exclusive, so codes run from 10000 to 99998 and always have five
			// digits.
			int roomCode = RandomNumberGenerator.GetInt32(10000, 99999);
			UniqueID = roomCode.ToString();
		}

		private bool CanRefreshUniqueId(object param0)
		{
			bool flag;
			if (!Connected)
			{
				flag = !IsConnecting;
			}
			else
			{
				flag = false;
			}
			return flag;
		}

		private void Connect(object param0)
		{
			Task connectTask = ConnectAsync();
		}

		private bool CanConnect(object param0)
		{
			if (Connected)
			{
				return false;
			}
			return !IsConnecting;
		}

		private void SendTrainerStarted(object param0)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ "type", "trainerStarted" },
				{ "clientuid", UniqueID },
				{ "appunid", "c4bde6fe-debd-435c-826b-4c73293926a2" },
				{
					"gameid",
					GetProfileId()
				},
				{
					"gamename",
					GetTrainerVersion()
				}
			};
			PrimaryListener.SendToSecondaryAsync(JsonSerializer.Serialize(dictionary));
		}

		private void RefreshData(object param0)
		{
			if (!Connected)
			{
				return;
			}
			// Each call while connected starts another loop, so two calls give two uploads every
			// 30 seconds.
			Task.Run(this.RefreshLoop);
		}

		private void SendGameRecord()
		{
			// The upload is not awaited.
			ApiClient.SendGameRecordAsync(UniqueID, GetProfileId(), GetTrainerVersion(), GetTrainerJson());
		}
	}
}
