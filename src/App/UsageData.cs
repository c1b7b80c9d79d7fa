/*
 * Keeps one shared set of usage counters and times and reads and writes it as JSON whose bytes are
 * each XORed with one constant. Instance calls Load on first access and falls back to an empty
 * object. Each Save adds the time since sessionStart to the totals, so two saves in one session
 * count that time twice.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace App
{
	public sealed class UsageData
	{
		private static UsageData instance;

		private TimeSpan totalUpTime;

		private TimeSpan longestSession;

        private int trainersLaunched;

		private int gamesLaunched;

		/// <summary>
		/// Left out of the file. Save compares it with DateTime.UtcNow, so it must hold a UTC time.
		/// </summary>
		[JsonIgnore]
		internal DateTime sessionStart;

		[JsonIgnore]
		private static readonly string dataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Project Aurora\\user.usr";

		public static UsageData Instance
		{
			get
			{
				if (instance == null)
				{
					Load();
				}
				// Load leaves instance null when the file is missing or unreadable, so a fresh
				// object with zeroed totals is made here.
				return instance ??= new UsageData();
			}
		}

		[JsonPropertyName("TotalUpTime")]
		public TimeSpan TotalUpTime
		{
			get
			{
				return totalUpTime;
			}
			set
			{
				totalUpTime = value;
			}
		}

		[JsonPropertyName("LongestSession")]
		public TimeSpan LongestSession
		{
			get
			{
				return longestSession;
			}
			set
			{
				longestSession = value;
			}
		}

		[JsonPropertyName("TrainersLaunched")]
		public int TrainersLaunched
		{
			get
			{
				return trainersLaunched;
			}
			set
			{
				trainersLaunched = value;
			}
		}

		[JsonPropertyName("GamesLaunched")]
		public int GamesLaunched
		{
			get
			{
				return gamesLaunched;
			}
			set
			{
				gamesLaunched = value;
			}
		}

		private static string GetDataFilePath()
		{
			return Path.Combine(dataFolder, "Project Aurora.usr");
		}

		public static void Load()
		{
			byte[] array;
			try
			{
				if (!File.Exists(GetDataFilePath()))
				{
					return;
				}
				array = File.ReadAllBytes(GetDataFilePath());
				// XOR with the same constant undoes itself, so this loop reverses the one in Save.
				for (int i = 0; i < array.Length; i++)
				{
					array[i] = (byte)(array[i] ^ 0x27);
				}
				instance = JsonSerializer.Deserialize<UsageData>(array);
			}
			catch (Exception ex)
			{
				GlobalState.WriteLog("Error loading UsageData: " + ex.Message);
			}
		}

		public static void Save()
		{
			try
			{
				DateTime utcNow = DateTime.UtcNow;
				DateTime now = utcNow;
				// For example, a 90-minute session against a stored longest of 60 sets
				// LongestSession to 90 and raises TotalUpTime by 90.
				TimeSpan timeSpan = now - Instance.sessionStart;
				TimeSpan timeSpan2 = timeSpan;
				double totalMinutes = timeSpan2.TotalMinutes;
				double num = totalMinutes;
				timeSpan2 = Instance.LongestSession;
				if (num > timeSpan2.TotalMinutes)
				{
					Instance.LongestSession = TimeSpan.FromMinutes(num);
				}
				UsageData usage = UsageData.Instance;
				timeSpan2 = UsageData.Instance.TotalUpTime;
				usage.TotalUpTime = timeSpan2.Add(TimeSpan.FromMinutes(num));
				byte[] array = JsonSerializer.SerializeToUtf8Bytes(UsageData.Instance);
				for (int i = 0; i < array.Length; i++)
				{
					array[i] = (byte)(array[i] ^ 0x27);
				}
				// Creates the folder if it is absent, so the first write succeeds.
				Directory.CreateDirectory(UsageData.dataFolder);
				File.WriteAllBytes(UsageData.GetDataFilePath(), array);
			}
			catch (Exception ex)
			{
				// A failure while logging is swallowed, so Save never throws.
				try
				{
					string message = "Error saving UsageData: " + DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture) + " | Details: " + ex;
					GlobalState.WriteLog(message);
				}
				catch (Exception)
				{
				}
			}
		}
	}
}
