/*
 * Answer holding the list of matches, each with its ranking.
 */
using System.Collections.Generic;

public class ResponseAwardRank : ResponseQueryBase {
  public List<EntityAwardRank> matchList;
}
