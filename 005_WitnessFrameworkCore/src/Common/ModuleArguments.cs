/*
 * Turns a list of "key=value" strings into module settings: id, server address, name, group,
 * priority and an auto-discovery flag. Each key is found in the first argument that contains its
 * text. The value comes from splitting that argument on '='. A missing or unusable value keeps the
 * default chosen before parsing. Caught parse errors go to ArgumentError, which Success reads, so
 * callers check Success after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Witness.Framework.Core.Utility;
using Witness.Framework.Interfaces;

namespace Witness.Framework.Core.Common
{
    public class ModuleArguments : IModuleArguments
    {
        public int ModuleId { get; set; }
        public string ModuleName { get; set; }
        public string PiccadillyAddress { get; set; }
        public string GroupName { get; set; }
        public bool UseAutoDiscovery { get; set; }
        public int Priority { get; set; }

        public string ArgumentError { get; set; }
        /// <summary>
        /// Any non-empty ArgumentError makes this false; when several steps fail, only the last
        /// message written is kept.
        /// </summary>
        public bool Success { get { return string.IsNullOrEmpty(ArgumentError); } }

        /// <summary>
        /// Assigns the values as given and records no error, so Success is true and Priority stays
        /// 0.
        /// </summary>
        public ModuleArguments(string name, string address, string groupName, bool auto, int id = 0)
        {
            ModuleId = id;
            ModuleName = name;
            PiccadillyAddress = address;
            GroupName = groupName;
            UseAutoDiscovery = auto;
        }

        public ModuleArguments(ICollection<string> args)
        {
          // With a null or empty list every property keeps its type default: ModuleId 0, all
          // strings null (GroupName too, not "Witness"), and Success true.
          if (args == null || args.Count <= 0)
            return;
          // Matching is by substring and the first hit wins, so arguments may come in any order,
          // and "xid=3" would also count as the id.
          var idArg = args.FirstOrDefault(p => p.Contains("id="));
          var urlArg = args.FirstOrDefault(p => p.Contains("svr="));
          var nameArg = args.FirstOrDefault(p => p.Contains("name="));
          var groupNameArg = args.FirstOrDefault(p => p.Contains("grp="));
          var priorityArg = args.FirstOrDefault(p => p.Contains("pri="));
          var autoDisco = args.FirstOrDefault(p => p.Contains("auto="));

          // Used only when no id argument exists; a non-numeric id such as "id=abc" ends as 0,
          // because int.TryParse writes 0 on failure and sets no error.
          var moduleId = 1;

          PiccadillyAddress = string.Empty;
          ModuleName = string.Empty;
          GroupName = "Witness";
          UseAutoDiscovery = false;

          Console.WriteLine("PicadillyAddress {0} ModuleName {1} GroupName {2}");

          if (!string.IsNullOrEmpty(idArg))
          {
            try
            {
              // Takes the second piece after splitting: "id=7" and "id=7=x" both give 7.
              int.TryParse(idArg.Split('=')[1], out moduleId);
            }
            catch (Exception)
            {
              moduleId = 1;
              ArgumentError = "Error extracting id: " + idArg;
            }
          }
          ModuleId = moduleId;

          if (!string.IsNullOrEmpty(urlArg))
          {
            try
            {
              string[] urlValue = urlArg.Split('=');
              // A value that itself holds '=' splits into more than two pieces and is skipped,
              // keeping the empty default.
              if (urlValue.Length == 2)
              {
                // The address is kept only if AppUtils.IsUrl accepts it; otherwise it stays empty
                // and no error is recorded.
                if (AppUtils.IsUrl(urlValue[1]))
                {
                  PiccadillyAddress = urlValue[1];
                }
              }
            }
            catch (Exception)
            {
              PiccadillyAddress = string.Empty;
              ArgumentError = "Error extracting Piccadilly address: " + urlArg;
            }
          }

          if (!string.IsNullOrEmpty(nameArg))
          {
            try
            {
              string[] nameValue = nameArg.Split('=');
              if (nameValue.Length == 2)
              {
                ModuleName = nameValue[1];
              }
            }
            catch (Exception)
            {
              ModuleName = "modulename";
              ArgumentError = "Error extracting module name: " + nameArg;
            }
          }

          if (!string.IsNullOrEmpty(groupNameArg))
          {
            try
            {
              string[] nameValue = groupNameArg.Split('=');
              if (nameValue.Length == 2)
              {
                GroupName = nameValue[1];
              }
            }
            catch (Exception)
            {
              GroupName = "Witness";
              ArgumentError = "Error extracting group name: " + groupNameArg;
            }
          }

          if (!string.IsNullOrEmpty(priorityArg))
          {
            var priorityValue = 0;
            try
            {
              int.TryParse(priorityArg.Split('=')[1], out priorityValue);
            }
            catch (Exception)
            {
              ArgumentError = "Error extracting priority: " + priorityArg;
            }
            Priority = priorityValue;
          }

          if (string.IsNullOrEmpty(autoDisco))
            return;

          var discoValue = false;
          try
          {
            // "true" or "false" in any letter case parse; "auto=yes" yields false with no error.
            Boolean.TryParse(autoDisco.Split('=')[1], out discoValue);
          }
          catch (Exception)
          {
            ArgumentError = "Error extracting Auto Disco Discovery: " + autoDisco;
          }
          UseAutoDiscovery = discoValue;

          Console.WriteLine("PicadillyAddress {0} ModuleName {1} GroupName {2}");
        }
  }
}
