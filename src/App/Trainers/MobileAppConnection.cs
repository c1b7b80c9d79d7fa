/*
 * Pairs a companion phone app with the current trainer session through a five-digit code. UI
 * commands generate the code, register the session and its game, and then open the channel;
 * ConnectAsync announces the session and sets Connected from the channel's reply. Every channel
 * message is a flat string dictionary serialized to JSON, sharing the same kind key, the code, a
 * fixed pair and the session id, with most adding the trainer version. While connected, a
 * background loop renews the registration every 30 seconds, and Disconnect ends the connection
 * once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

using System.Threading.Tasks;
using System.Windows;

namespace App.Trainers
{
	/// <summary>
	/// The purpose of this class is to provide a simple interface for external
	/// sources to remotely control the trainer.
	/// </summary>
	internal sealed class MobileAppConnection : amo
	{
		#region Instance

		private static MobileAppConnection? instance = null;
		public static MobileAppConnection Instance
		{
			get
			{
				// Created on first access and reused afterwards, so all callers share one code and
				// connection state.
				return instance ?? (MobileAppConnection.instance = new MobileAppConnection());
			}
		}

		#endregion

		internal string GetSessionId()
		{
			return AppContext.sgo().Id.ToString();
		}

		internal string GetTrainerVersion()
		{
			return this.session?.Trainer?.jgu().ToString() ?? string.Empty;
		}

		private string GetTrainerDetails()
		{
			return this.session?.aamh() ?? string.Empty;
		}

		internal TrainerViewModel? session;

		private string uniqueId;
		public string UniqueID
		{
			get
			{
				return this.uniqueId;
			}
			set
			{
				// Change notification is raised only when the value really changes, which keeps
				// bound views from refreshing needlessly.
				if (value == this.uniqueId)
					return;

				this.uniqueId = value;
				this.mmr(cev.aadk(1410821619));
			}
		}

		public cef RefreshUniqueIDCommand
		{
			get
			{
				return new cef(this.RefreshUniqueId, this.CanRefreshUniqueId);
			}
		}

		private bool connected;
		public bool Connected
		{
			get
			{
				return this.connected;
			}
			set
			{
				if (value == this.connected)
					return;

				this.connected = value;
				// With the user setting on, hotkeys are muted for exactly as long as the app is
				// connected, and unmuted again when Connected goes false.
				if (UserSessionHost.UserSession.MobileAppDisableHotkeys)
					this.session.HotkeysMuted = value;

				this.mmr(cev.aadk(1410737709));
			}
		}

		private bool isConnecting;
		public bool IsConnecting
		{
			get
			{
				return this.isConnecting;
			}
			set
			{
				if (value == this.isConnecting)
					return;

				this.isConnecting = value;
				this.mmr(cev.aadk(1410821602));
			}
		}

		public cef ConnectCommand
		{
			get
			{
				return new cef(this.Connect, this.CanConnect);
			}
		}

		/// <summary>
		/// Sends the trainer list first, then the pairing message. IsConnecting is cleared when
		/// the channel call returns true or an exception is caught, so a false result keeps the
		/// Connect and code-refresh commands disabled.
		/// </summary>
		private async Task RegisterAsync()
		{
			this.IsConnecting = true;

			try
			{
				// The session id must parse as an int here and in BuildTrainerListJson, or this
				// throws into the catch and shows a dialog.
				await hr.fhw(int.Parse(this.GetSessionId()), this.BuildTrainerListJson());

				string s = JsonSerializer.Serialize(new Dictionary<string, string>
				{
					{
						cev.aadk(1410765758),
						cev.aadk(1410821595)
					},
					{
						cev.aadk(1410821566),
						this.UniqueID
					},
					{
						cev.aadk(1410740797),
						cev.aadk(1410821549)
					},
					{
						cev.aadk(1410814585),
						this.GetSessionId()
					}
				});
				ady.kpc();
				this.IsConnecting = !await ady.kpl(s);
			}
			catch (Exception exception)
			{
				this.IsConnecting = false;
				MessageBoxHelper.agbb(exception.Message, cev.aadk(1410780942));
			}
		}

		private string BuildTrainerListJson()
		{
			// Produces one object holding the numeric session id and an array with a single entry:
			// the game title and the numeric trainer version.
			string @do = default(string);
			MemoryStream @as = new MemoryStream();
			try
			{
				Utf8JsonWriter @in = new Utf8JsonWriter(@as, default(JsonWriterOptions));
				@in.WriteStartObject();
				@in.WriteNumber(cev.aadk(1410786667), int.Parse(this.GetSessionId()));
				@in.WriteStartArray(cev.aadk(1410821141));
				@in.WriteStartObject();
				@in.WriteString(cev.aadk(1410821124), this.session.Trainer.GameTitle);
				@in.WriteNumber(cev.aadk(1410735931), this.session.Trainer.jgu());
				@in.WriteEndObject();
				@in.WriteEndArray();
				@in.WriteEndObject();
				// Flush must come before reading the stream, because the writer buffers output and
				// ToArray would otherwise miss bytes.
				@in.Flush();
				string @is = Encoding.UTF8.GetString(@as.ToArray());
				@do = @is;
			}
			finally
			{
				((IDisposable)@as).Dispose();
			}
			return @do;
		}

		internal async Task ConnectAsync()
		{
			// Without a pairing code nothing is sent; the user sees a message instead.
			if (string.IsNullOrEmpty(this.UniqueID))
			{
				MessageBoxHelper.agbb(cev.aadk(1410821524), string.Empty);
				return;
			}

			try
			{
				await hr.fht(this.UniqueID, this.GetSessionId(), this.GetTrainerVersion(), this.GetTrainerDetails());

				Dictionary<string, string> dictionary = new Dictionary<string, string>
				{
					{
						cev.aadk(1410765758),
						cev.aadk(1410821511)
					},
					{
						cev.aadk(1410821566),
						this.UniqueID
					},
					{
						cev.aadk(1410740797),
						cev.aadk(1410821549)
					},
					{
						cev.aadk(1410814585),
						this.GetSessionId()
					},
					{
						cev.aadk(1410814566),
						this.GetTrainerVersion()
					}
				};
				string message = JsonSerializer.Serialize(dictionary);
				ady.kpd();
				await Task.Delay(2000);
				// Connected, and with it hotkey muting and the polling guard, follows the boolean
				// returned by the channel send.
				this.Connected = await ady.kpm(message);
			}
			catch (Exception exception)
			{
				MessageBoxHelper.agbb(exception.ToString(), cev.aadk(1410780942));
			}
		}

		public cef SendTrainerStartedMessageCommand
		{
			get
			{
				return new cef(this.SendTrainerStartedMessage, null);
			}
		}

		public void ReportHotkeyState(bool @as)
		{
			Dictionary<string, string> by = new Dictionary<string, string>
			{
				{
					cev.aadk(1410765758),
					cev.aadk(1410821174)
				},
				{
					cev.aadk(1410821566),
					this.UniqueID
				},
				{
					cev.aadk(1410740797),
					cev.aadk(1410821549)
				},
				{
					cev.aadk(1410814585),
					this.GetSessionId()
				},
				{
					cev.aadk(1410814566),
					this.GetTrainerVersion()
				},
				{
					cev.aadk(1410821215),
					@as ? cev.aadk(1410821222) : cev.aadk(1410821196)
				}
			};
			// Neither call is awaited, so the method returns at once and a failure never reaches
			// the caller.
			ady.kpm(JsonSerializer.Serialize(by));
			hr.fhu(this.UniqueID, this.GetSessionId(), this.GetTrainerVersion(), @as);
		}

		public void ReportMessage(string @as, bool by)
		{
			Dictionary<string, string> @do = new Dictionary<string, string>();
			@do.Add(cev.aadk(1410765758), cev.aadk(1410821277));
			@do.Add(cev.aadk(1410821566), this.UniqueID);
			@do.Add(cev.aadk(1410740797), cev.aadk(1410821549));
			@do.Add(cev.aadk(1410814585), this.GetSessionId());
			@do.Add(cev.aadk(1410814566), this.GetTrainerVersion());

			// The text argument is wrapped between fixed strings, and the flag picks one of two
			// fixed strings placed after it.
			string payload = cev.aadk(1410821332) + @as + cev.aadk(1410821314) + (by ? cev.aadk(1410798263) : cev.aadk(1410798188)) + cev.aadk(1410821367);
			@do.Add(cev.aadk(1410821285), payload);
			ady.kpm(JsonSerializer.Serialize(@do));
		}

		public cef RefreshDataCommand
		{
			get
			{
				return new cef(this.RefreshData, null);
			}
		}

		private async void PollRegistration()
		{
			// Connected is checked only between rounds: each round waits 30 one-second steps, then
			// renews the registration on the UI thread.
			while (this.Connected)
			{
				for (int sec = 30; sec > 0; sec -= 1)
				{
					await Task.Delay(1000);
				}

				Application.Current.Dispatcher.Invoke(this.RefreshRegistration);
			}
		}

		public void CheckConnected()
		{
			_ = this.Connected;
		}

		public void Disconnect()
		{
			// The early return means the disconnect calls run once per connection; clearing
			// Connected first also ends the polling loop after its current round.
			if (!this.Connected)
				return;

			this.Connected = false;
			hr.fhv(this.UniqueID, this.GetSessionId(), this.GetTrainerVersion());
			ady.kpe();
		}

		private void RefreshUniqueId(object? @as)
		{
			// The upper bound is exclusive, so codes run from 10000 to 99998 and always have five
			// digits.
			int @do = RandomNumberGenerator.GetInt32(10000, 99999);
			this.UniqueID = @do.ToString();
		}

		private bool CanRefreshUniqueId(object? @as)
		{
			// The code can't change while a pairing is in progress or active, since the phone was
			// given the current one.
			return !this.Connected && !this.IsConnecting;
		}

		private void Connect(object? @as)
		{
			// The task is discarded; its errors are handled inside RegisterAsync by showing a
			// dialog.
			_ = this.RegisterAsync();
		}

		private bool CanConnect(object? @as)
		{
			return !this.Connected && !this.IsConnecting;
		}

		private void SendTrainerStartedMessage(object? @as)
		{
			Dictionary<string, string> @do = new Dictionary<string, string>
			{
				{
					cev.aadk(1410765758),
					cev.aadk(1410821344)
				},
				{
					cev.aadk(1410821566),
					this.UniqueID
				},
				{
					cev.aadk(1410740797),
					cev.aadk(1410821549)
				},
				{
					cev.aadk(1410814585),
					this.GetSessionId()
				},
				{
					cev.aadk(1410814566),
					this.GetTrainerVersion()
				}
			};
			ady.kpm(JsonSerializer.Serialize(@do));
		}

		private void RefreshData(object? @as)
		{
			if (!this.Connected)
				return;

			// Polling starts only while connected; each call starts its own loop on the thread
			// pool.
			_ = Task.Run(this.PollRegistration);
		}

		private void RefreshRegistration()
		{
			hr.fht(this.UniqueID, this.GetSessionId(), this.GetTrainerVersion(), this.GetTrainerDetails());
		}
	}
}
