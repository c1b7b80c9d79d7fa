/*
 * One favourite trainer as the settings keep it. Two entries are equal when they name the same
 * trainer id and file, whatever their display name, so a lookup made without the name finds the
 * stored entry.
 */
using System;
using System.Text.Json.Serialization;

namespace App
{
    public sealed class TrainerEntry2 : IEquatable<TrainerEntry2>
    {
        [JsonConstructor]
        public TrainerEntry2(int id, DistributionPlatform2[] distributions, string name, bool isLocal, string filePath, int titleId)
        {
            Id = id;
            Distributions = distributions;
            Name = name;
            IsLocal = isLocal;
            FilePath = filePath;
            TitleId = titleId;
        }

        public int Id { get; }

        public DistributionPlatform2[] Distributions { get; }

        public string Name { get; }

        public bool IsLocal { get; }

        public string FilePath { get; }

        public int TitleId { get; }

        public bool Equals(TrainerEntry2 other)
        {
            return other is not null && other.Id == Id && other.IsLocal == IsLocal && other.FilePath == FilePath;
        }

        public override bool Equals(object obj) => Equals(obj as TrainerEntry2);

        public override int GetHashCode() => HashCode.Combine(Id, IsLocal, FilePath);
    }
}
