/*
 * The wolf bloodlines, in the order of WOLF_BLOOD (Mountain, Snow, Wild).
 */
public enum Color_Blood { Brown = 0, White = 1, Red = 2 }
