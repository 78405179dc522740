/*
 * Answer to a match start: the level to race and the AI opponents.
 */
using System.Collections.Generic;

public class ResponseAIInfo : ResponseQueryBase {
  public int? levelId;
  public List<RoleInfo> aiList;
}
